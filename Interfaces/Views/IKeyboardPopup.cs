using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The on-screen keyboard: the text typed on it goes into the field that opened it.</summary>
    public interface IKeyboardPopup
    {
        /// <summary>The text being typed.</summary>
        ITextBox txtInput { get; }

        /// <summary>Puts the text into the field and closes the keyboard.</summary>
        IButton btnOk { get; }
    }
}
