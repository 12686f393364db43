// Stand-in for the Front application: the edit view's phones list, courier, comment
// lines, the exits of its order tab and the tab it opens on.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>The e-mail, the courier, comment lines, the order tab's exits and the tab the view opens on.</summary>
    internal sealed partial class DeliveryEditView
    {
        private IButton productComment, sendDeliveryOpened, cancelOpened, goBackOpened;
        private ITextBox customerEmail;
        private IListBox<ICourier> couriers;

        public ITextBox txtCustomerEmail => customerEmail ??=
            new TextBox(() => draft.Customer.Email, text => Edit(() => draft.Customer.Email = text));

        public IListBox<ICourier> lstCouriers => couriers ??=
            new ListBox<ICourier>(() => app.Store.Users, user => Edit(() => draft.Courier = (StaffUser)user));

        /// <summary>A comment goes on a dish clicked in the order.</summary>
        public IButton btnProductComment => productComment ??= new Button("Комментарий",
            () => ClickedLine is OrderLine line && !line.IsComment,
            () => app.Keyboard.Show(string.Empty, AddComment));

        public IButton btnSendDeliveryOpened => sendDeliveryOpened ??= new Button("Отправить", () => !dataTab && CanSend, Send);

        public IButton btnCancelOpened => cancelOpened ??= new Button("Выход", () => !dataTab, Exit);

        public IButton btnGoBackOpened => goBackOpened ??= new Button("Назад", () => !dataTab, Exit);

        private OrderLine ClickedLine => OrderLines.SelectedItem as OrderLine;

        /// <summary>
        /// Comes back to the delivery after its prepayment: the delivery as stored, on the tab shown
        /// before, with the edits of this visit still counted as not applied.
        /// </summary>
        public void Resume(Delivery kept)
        {
            draft = kept.Clone();
            OrderLines.Clear();
            app.Show(this);
        }

        /// <summary>A delivery opens on the tab it was last sent from; the list forgets the lines chosen before.</summary>
        private void OpenOnRememberedTab()
        {
            dataTab = app.DataTabRemembered;
            OrderLines.Clear();
            app.Show(this);
        }

        /// <summary>Types a phone on the phone keyboard: a new one becomes the main phone, an edited one keeps its place.</summary>
        private void EditPhone(string old) => app.PhoneKeyboard.Show(old, phone => Edit(() =>
        {
            var phones = draft.Customer.Phones;
            if (old == null)
                phones.Insert(0, phone);
            else
                phones[phones.IndexOf(old)] = phone;
        }));

        /// <summary>The comment becomes a line of its own right after the dish, at no price.</summary>
        private void AddComment(string text)
        {
            var line = ClickedLine;
            Edit(() => draft.Order.Lines.Insert(draft.Order.Lines.IndexOf(line) + 1, new OrderLine { Name = text, IsComment = true }));
        }
    }
}
