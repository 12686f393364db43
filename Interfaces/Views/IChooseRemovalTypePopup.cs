using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Asks how dishes already sent to the kitchen are taken off the order.</summary>
    public interface IChooseRemovalTypePopup
    {
        IListBox<IRemovalType> lstRemovalTypes { get; }

        /// <summary>Opens the keyboard for the comment on the removal.</summary>
        IButton btnComment { get; }
        IButton btnOk { get; }
    }
}
