using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The discounts and increases of an order; a discount card swiped here applies its discount.</summary>
    public partial interface IDiscountsPopup
    {
        /// <summary>The discounts and increases that can be chosen by hand; a click puts one on the order.</summary>
        IListBox<IDiscountItem> lstAvailableItems { get; }

        /// <summary>Closes the popup.</summary>
        IButton btnOK { get; }
    }
}
