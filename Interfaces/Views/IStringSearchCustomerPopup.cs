using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The customer search popup.</summary>
    public partial interface IStringSearchCustomerPopup
    {
        ITextBox txtSearchString { get; }
        IListBox<ICustomer> lstItems { get; }
        IButton btnOk { get; }
        IButton btnCancel { get; }
        IButton btnCreateNew { get; }
        IButton btnClearSearchString { get; }
    }
}
