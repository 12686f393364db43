using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Asks how dishes already sent to the kitchen are taken off the order.</summary>
    public interface IChooseRemovalTypePopup
    {
        /// <summary>The ways of taking dishes off: with a write-off or without one.</summary>
        IListBox<IRemovalType> lstRemovalTypes { get; }

        /// <summary>Opens the keyboard for the comment on the removal.</summary>
        IButton btnComment { get; }

        /// <summary>Takes the dishes off in the way clicked, once confirmed; inactive until one is.</summary>
        IButton btnOk { get; }
    }
}
