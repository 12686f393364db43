using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Asks how dishes already sent to the kitchen are taken off the order.</summary>
    public interface IChooseRemovalTypePopup
    {
        IListBox<IRemovalType> lstRemovalTypes { get; }
        IButton btnOk { get; }
    }
}
