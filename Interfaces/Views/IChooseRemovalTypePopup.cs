using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Asks how dishes already sent to the kitchen are removed: written off or not.</summary>
    public interface IChooseRemovalTypePopup
    {
        /// <summary>The removal types; a click chooses one.</summary>
        IListBox<IRemovalType> lstRemovalTypes { get; }

        /// <summary>Opens the keyboard for the comment on the removal.</summary>
        IButton btnComment { get; }

        /// <summary>Removes the dishes the chosen way.</summary>
        IButton btnOk { get; }
    }
}
