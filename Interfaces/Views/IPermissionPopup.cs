using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>
    /// Asks for the card of a user who holds the right the current user lacks; a card swiped
    /// while it is shown authorises the action that waits on it.
    /// </summary>
    public interface IPermissionPopup
    {
        /// <summary>The name of the right asked for.</summary>
        ILabel lblDescription { get; }

        /// <summary>Gives up the action.</summary>
        IButton btnCancel { get; }
    }
}
