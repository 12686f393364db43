// Stand-in for the Front application: the keyboards, the string list and the settings they follow.
namespace Brarovo.Front.Stub
{
    /// <summary>The keyboards, the string list and the settings they follow.</summary>
    public sealed partial class FrontApplication
    {
        private KeyboardPopup keyboard;
        private StringListEditPopup stringList;
        private PhoneKeyboardPopup phoneKeyboard;

        internal KeyboardPopup Keyboard => keyboard ??= new KeyboardPopup(this);
        internal StringListEditPopup StringList => stringList ??= new StringListEditPopup(this);
        internal PhoneKeyboardPopup PhoneKeyboard => phoneKeyboard ??= new PhoneKeyboardPopup(this);

        /// <summary>The on-screen keyboard setting, one for the whole Front; it starts on.</summary>
        internal bool KeyboardOn { get; set; } = true;

        /// <summary>
        /// Whether a delivery opens on its data tab rather than its order tab: the tab from which the
        /// last delivery was sent. Each login starts with the order tab.
        /// </summary>
        internal bool DataTabRemembered { get; set; }
    }
}
