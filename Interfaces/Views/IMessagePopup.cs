using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The text of a message popup.</summary>
    public interface IMessagePopupModel
    {
        /// <summary>The message shown.</summary>
        string Message { get; }
    }

    /// <summary>A message with its answers; an answer that does not apply is inactive.</summary>
    public interface IMessagePopup
    {
        IMessagePopupModel Model { get; }
        IButton btnOK { get; }
        IButton btnCancel { get; }
        IButton btnYes { get; }
        IButton btnNo { get; }
    }
}
