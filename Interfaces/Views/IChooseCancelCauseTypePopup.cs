using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Asks why a delivery is cancelled; cancel keeps it.</summary>
    public interface IChooseCancelCauseTypePopup
    {
        /// <summary>The cancel causes.</summary>
        IListBox<IRemovalType> lstRemovalTypes { get; }

        /// <summary>Cancels the delivery for the cause clicked; inactive until one is.</summary>
        IButton btnOk { get; }

        /// <summary>Gives up cancelling: the delivery stays.</summary>
        IButton btnCancel { get; }
    }
}
