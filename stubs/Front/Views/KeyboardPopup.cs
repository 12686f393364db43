// Stand-in for the Front application: the on-screen keyboard.
using System;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>The on-screen keyboard: it starts with the field's text and OK puts the typed text back.</summary>
    internal sealed partial class KeyboardPopup : IKeyboardPopup
    {
        private readonly FrontApplication app;
        private string input = string.Empty;
        private Action<string> onOk;

        public KeyboardPopup(FrontApplication app)
        {
            this.app = app;
            txtInput = new TextBox(() => input, text => input = text);
            btnOk = new Button("OK", null, () =>
            {
                app.ClosePopup(this);
                onOk(input);
            });
        }

        public ITextBox txtInput { get; }
        public IButton btnOk { get; }

        /// <summary>Shows the keyboard over the current view or popup.</summary>
        public void Show(string text, Action<string> onOk)
        {
            input = text ?? string.Empty;
            this.onOk = onOk;
            app.ShowPopup(this);
        }
    }
}
