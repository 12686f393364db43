using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The customer's phone in the edit view.</summary>
    public partial interface IDeliveryEditView
    {
        /// <summary>Shows the customer's main phone; opens the list of the customer's phones.</summary>
        IButton btnCustomerPhoneSelect { get; }
    }
}
