using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The guests of the order, whom discounts can be given to.</summary>
    public partial interface IDiscountsPopup
    {
        /// <summary>Adds a guest to the order.</summary>
        IButton btnAddGuest { get; }
    }
}
