using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Warns that a high-risk customer is involved; OK goes on, Cancel stops.</summary>
    public interface ICustomerInBlackListWarningPopup
    {
        /// <summary>Names the high-risk customer.</summary>
        ILabel lblWarningMessage { get; }

        IButton btnOk { get; }
        IButton btnCancel { get; }
    }
}
