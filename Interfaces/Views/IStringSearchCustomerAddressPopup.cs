using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The addresses on file of the delivery's customer; a click takes one for the delivery.</summary>
    public interface IStringSearchCustomerAddressPopup
    {
        /// <summary>The customer's addresses, in the order they were filed.</summary>
        IListBox<ICustomerAddress> lstItems { get; }

        /// <summary>Goes to the street search for a new address.</summary>
        IButton btnCreateNew { get; }

        /// <summary>Closes the list, leaving the address as it was.</summary>
        IButton btnCancel { get; }
    }
}
