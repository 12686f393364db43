// Stand-in for the Front application: the payment screen of a delivery's order.
using System.Globalization;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Takes the guest's cash for the order and closes the delivery, or takes a prepayment.</summary>
    internal sealed partial class PaymentView : IPaymentView
    {
        private readonly FrontApplication app;
        private Delivery delivery;
        private bool prepayment;
        private string cash = string.Empty;

        public PaymentView(FrontApplication app)
        {
            this.app = app;
            lblSum = new Label(() => Due.ToString(CultureInfo.InvariantCulture));
            txtCash = new TextBox(() => cash, text => cash = text);
            chkPrintCheque = new CheckBox(true);
            btnPay = new Button("Оплатить", () => Amount(cash) >= Due,
                () => app.Authorize(Rights.AcceptPayments, Pay));
        }

        public ILabel lblSum { get; }
        public ITextBox txtCash { get; }
        public ICheckBox chkPrintCheque { get; }
        public IButton btnPay { get; }

        private decimal Due => delivery.Due;

        private static decimal Amount(string text) =>
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0;

        /// <summary>Takes the rest due and closes the delivery; with nothing due it closes at once.</summary>
        public void Open(Delivery kept)
        {
            if (kept.Due == 0)
            {
                Close(kept);
                return;
            }
            Show(kept, false);
        }

        /// <summary>Takes a prepayment of what is due; the delivery stays open.</summary>
        public void OpenPrepayment(Delivery kept) => Show(kept, true);

        private void Show(Delivery kept, bool isPrepayment)
        {
            delivery = kept;
            prepayment = isPrepayment;
            cash = string.Empty;
            app.Show(this);
        }

        private void Pay()
        {
            if (prepayment)
            {
                delivery.Prepaid += Due;
                app.Edit.Resume(delivery);
                return;
            }
            Close(delivery);
        }

        /// <summary>Closes the delivery; a pickup order takes its bill with it.</summary>
        private void Close(Delivery kept)
        {
            kept.Status = DeliveryStatus.Closed;
            kept.Order.State = TableServiceState.Closed;
            if (!kept.OrderType.IsCourier)
                kept.BillPrinted = true;
            app.Show(app.List);
        }
    }
}
