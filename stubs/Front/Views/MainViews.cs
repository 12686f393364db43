// Stand-in for the Front application: the login screen, the main menu and the message popup.
using System;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>The login screen: a known card logs its user in and opens the main menu.</summary>
    internal sealed partial class LoginView : ILoginView, ICardReader
    {
        private readonly FrontApplication app;

        public LoginView(FrontApplication app)
        {
            this.app = app;
        }

        public void CardSwiped(string cardNumber)
        {
            var user = app.Store.Users.FirstOrDefault(u => u.Card == cardNumber);
            if (user == null)
            {
                app.Message.Show("Карта не зарегистрирована", onOk: () => { });
                return;
            }
            app.CurrentUser = user;
            app.DataTabRemembered = false;
            app.Show(app.Operations);
        }
    }

    /// <summary>The main menu; the deliveries need the user's personal session open.</summary>
    internal sealed partial class AdditionalOperationsView : IAdditionalOperationsView
    {
        public AdditionalOperationsView(FrontApplication app)
        {
            btnOpenCafeSession = new Button("Открыть смену", () => !app.CafeSessionOpen, () => app.CafeSessionOpen = true);
            btnOpenPersonalSession = new Button("Открыть личную смену",
                () => app.CafeSessionOpen && !app.PersonalSessionOpen, app.OpenPersonalSession);
            btnDelivery = new Button("Доставка", () => app.CafeSessionOpen && app.PersonalSessionOpen, () => app.Show(app.List));
            btnGuests = new Button("Гости", null, () => app.CustomerSearch.ShowGuests());
        }

        public IButton btnOpenCafeSession { get; }
        public IButton btnOpenPersonalSession { get; }
        public IButton btnDelivery { get; }
        public IButton btnGuests { get; }
    }

    /// <summary>A message with the answers that apply to it.</summary>
    internal sealed partial class MessagePopup : IMessagePopup, IMessagePopupModel
    {
        private readonly FrontApplication app;
        private Action ok, cancel, yes, no;

        public MessagePopup(FrontApplication app)
        {
            this.app = app;
            btnOK = new Button("OK", () => ok != null, () => Answer(ok));
            btnCancel = new Button("Отмена", () => cancel != null, () => Answer(cancel));
            btnYes = new Button("Да", () => yes != null, () => Answer(yes));
            btnNo = new Button("Нет", () => no != null, () => Answer(no));
        }

        public string Message { get; private set; }
        public IMessagePopupModel Model => this;
        public IButton btnOK { get; }
        public IButton btnCancel { get; }
        public IButton btnYes { get; }
        public IButton btnNo { get; }

        /// <summary>Shows the message; each answer given runs after the popup closes.</summary>
        public void Show(string message, Action onOk = null, Action onCancel = null, Action onYes = null, Action onNo = null)
        {
            Message = message;
            (ok, cancel, yes, no) = (onOk, onCancel, onYes, onNo);
            app.ShowPopup(this);
        }

        private void Answer(Action action)
        {
            app.ClosePopup(this);
            action();
        }

        public override string ToString() => Message;
    }
}
