using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Marks the customer of a delivery high-risk, with the reason, or clears the mark.</summary>
    public partial interface ICustomerBlackListInfoEditPopup
    {
        /// <summary>Whether the customer is high-risk.</summary>
        ICheckBox chkInBlackList { get; }

        /// <summary>The reason; it must be given while the mark is on.</summary>
        ITextBox txtComment { get; }

        IButton btnOk { get; }
        IButton btnCancel { get; }
    }
}
