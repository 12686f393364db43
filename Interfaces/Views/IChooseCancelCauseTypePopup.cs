using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Asks why a delivery is cancelled.</summary>
    public interface IChooseCancelCauseTypePopup
    {
        /// <summary>The causes; a click chooses one.</summary>
        IListBox<IRemovalType> lstRemovalTypes { get; }

        /// <summary>Cancels the delivery for the chosen cause.</summary>
        IButton btnOk { get; }
    }
}
