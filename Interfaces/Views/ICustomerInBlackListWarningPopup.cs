using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Warns that a high-risk customer is involved; OK goes on, Cancel stops.</summary>
    public interface ICustomerInBlackListWarningPopup
    {
        /// <summary>Names the high-risk customer.</summary>
        ILabel lblWarningMessage { get; }

        /// <summary>Goes on with what was asked.</summary>
        IButton btnOk { get; }

        /// <summary>Stops what was asked.</summary>
        IButton btnCancel { get; }
    }
}
