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

        /// <summary>Gives the delivery's customer the mark as set; the delivery's next save stores it.</summary>
        IButton btnOk { get; }

        /// <summary>Drops the changes.</summary>
        IButton btnCancel { get; }
    }
}
