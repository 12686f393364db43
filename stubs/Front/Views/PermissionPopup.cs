// Stand-in for the Front application: the popup that asks for a card with the right an action needs.
using System;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Asks for a card that holds the right; such a card runs the action waiting on it.</summary>
    internal sealed partial class PermissionPopup : IPermissionPopup, ICardReader
    {
        private readonly FrontApplication app;
        private Right right;
        private Action granted;

        public PermissionPopup(FrontApplication app)
        {
            this.app = app;
            lblDescription = new Label(() => right?.Name);
            btnCancel = new Button("Отмена", null, Cancel);
        }

        public ILabel lblDescription { get; }
        public IButton btnCancel { get; }

        /// <summary>Shows the popup for the right; the action runs once a card that holds it is swiped.</summary>
        public void Ask(Right needed, Action onGranted)
        {
            right = needed;
            granted = onGranted;
            app.ShowPopup(this);
        }

        /// <summary>The card's user authorises the action if they hold the right; the one logged in stays.</summary>
        public void CardSwiped(string cardNumber)
        {
            var user = app.Store.Users.FirstOrDefault(u => u.Card == cardNumber);
            if (user == null || !user.Rights.Contains(right))
            {
                app.Message.Show($"У владельца карты нет права \"{right.Name}\"", onOk: () => { });
                return;
            }
            var action = granted;
            granted = null;
            app.ClosePopup(this);
            action();
        }

        private void Cancel()
        {
            granted = null;
            app.ClosePopup(this);
        }
    }
}
