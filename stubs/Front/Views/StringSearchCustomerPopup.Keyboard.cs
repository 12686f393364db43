// Stand-in for the Front application: the keyboard of the customer search.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>The search opens with its keyboard in full while the keyboard setting is on.</summary>
    internal sealed partial class StringSearchCustomerPopup
    {
        private CheckBox expandKeyboard;

        public ICheckBox chkExpandKeyboard => expandKeyboard ??= new CheckBox(false);

        /// <summary>Sets the keyboard as the setting says when the popup opens.</summary>
        private void ExpandKeyboardAsSet() => chkExpandKeyboard.IsChecked = app.KeyboardOn;
    }
}
