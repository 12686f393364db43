// Stand-in for the Front application: the comment on a removal of dishes.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>
    /// A comment on the removal is typed on the on-screen keyboard. The stand-in keeps no record of
    /// removals, so the comment is only shown again by the keyboard; nothing else reads it.
    /// </summary>
    internal sealed partial class ChooseRemovalTypePopup
    {
        private IButton commentButton;
        private string commentText = string.Empty;

        public IButton btnComment => commentButton ??= new Button("Комментарий", null,
            () => App.Keyboard.Show(commentText, text => commentText = text));
    }
}
