using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The popup that marks a delivery as a problem and takes the comment.</summary>
    public partial interface IDeliveryProblemPopup
    {
        /// <summary>The problem mark.</summary>
        ICheckBox chkProblem { get; }

        /// <summary>The comment on the problem.</summary>
        ITextBox txtComment { get; }

        /// <summary>Keeps the mark and the comment.</summary>
        IButton btnOk { get; }
    }
}
