using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The problem comment typed on the on-screen keyboard.</summary>
    public partial interface IDeliveryProblemPopup
    {
        /// <summary>The on-screen keyboard setting, the same as the deliveries list's.</summary>
        ICheckBox chkKeyboard { get; }

        /// <summary>Opens the on-screen keyboard for the comment.</summary>
        IButton btnComment { get; }
    }
}
