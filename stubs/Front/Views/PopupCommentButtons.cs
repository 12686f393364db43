// Stand-in for the Front application: comments of popups typed on the on-screen keyboard.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>The problem popup's comment goes through the keyboard; its keyboard setting is the Front's.</summary>
    internal sealed partial class DeliveryProblemPopup
    {
        private ICheckBox keyboard;
        private IButton commentButton;

        public ICheckBox chkKeyboard => keyboard ??= new CheckBox(() => app.KeyboardOn, on => app.KeyboardOn = on);

        public IButton btnComment => commentButton ??= new Button("Комментарий", null, txtComment.Click);
    }

    /// <summary>The high-risk reason goes through the keyboard.</summary>
    internal sealed partial class CustomerBlackListInfoEditPopup
    {
        private IButton commentButton;

        public IButton btnComment => commentButton ??= new Button("Комментарий", null, txtComment.Click);
    }
}
