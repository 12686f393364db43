using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>
    /// The customer search that starts a new delivery, which takes over the deliveries list's search
    /// text; the main menu's guests list is the same popup.
    /// </summary>
    public partial interface IStringSearchCustomerPopup
    {
        /// <summary>The text searched for in the customers on file.</summary>
        ITextBox txtSearchString { get; }

        /// <summary>The customers found; a click picks one.</summary>
        IListBox<ICustomer> lstItems { get; }

        /// <summary>Starts the delivery for the customer picked, else the first found; a high-risk one is warned about first.</summary>
        IButton btnOk { get; }

        /// <summary>Closes the search.</summary>
        IButton btnCancel { get; }

        /// <summary>Starts the delivery for a new customer, filled from the search text; in the guests list, a new guest.</summary>
        IButton btnCreateNew { get; }

        /// <summary>Empties the search text.</summary>
        IButton btnClearSearchString { get; }
    }
}
