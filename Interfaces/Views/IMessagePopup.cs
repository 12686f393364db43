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
        /// <summary>The text shown.</summary>
        IMessagePopupModel Model { get; }

        /// <summary>Acknowledges the message.</summary>
        IButton btnOK { get; }

        /// <summary>Gives up what was asked.</summary>
        IButton btnCancel { get; }

        /// <summary>Answers yes.</summary>
        IButton btnYes { get; }

        /// <summary>Answers no.</summary>
        IButton btnNo { get; }
    }
}
