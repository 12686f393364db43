using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common
{
    /// <summary>
    /// Typing through the Front's on-screen keyboard.
    /// </summary>
    public static partial class KeyboardExtensions
    {
        /// <summary>Types the text on the on-screen keyboard and confirms it.</summary>
        public static void EnterText(this IKeyboardPopup popup, string text)
        {
            popup.txtInput.Text = text;
            popup.btnOk.Click();
        }

        /// <summary>Touches the box and types the text on the on-screen keyboard it opens.</summary>
        public static void TypeByKeyboard(this ITextBox textBox, string text)
        {
            textBox.Click();
            FixtureManager.Application.ViewManager.WaitForNavigate<IKeyboardPopup>().EnterText(text);
        }
    }
}
