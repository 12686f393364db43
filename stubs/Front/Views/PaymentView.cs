// Stand-in for the Front application: the payment screen of a delivery's order.
using System.Globalization;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Takes the guest's cash for the order and closes the delivery.</summary>
    internal sealed partial class PaymentView : IPaymentView
    {
        private readonly FrontApplication app;
        private Delivery delivery;
        private string cash = string.Empty, card = string.Empty, bonus = string.Empty;

        public PaymentView(FrontApplication app)
        {
            this.app = app;
            lblSum = new Label(() => Due.ToString(CultureInfo.InvariantCulture));
            txtCash = new TextBox(() => cash, text => cash = text);
            txtCard = new TextBox(() => card, text => card = text);
            txtBonus = new TextBox(() => bonus, text => bonus = text);
            chkPrintCheque = new CheckBox(true);
            btnPay = new Button("Оплатить", () => Amount(cash) + Amount(card) + Amount(bonus) >= Due, Pay);
        }

        public ILabel lblSum { get; }
        public ITextBox txtCash { get; }
        public ITextBox txtCard { get; }
        public ITextBox txtBonus { get; }
        public ICheckBox chkPrintCheque { get; }
        public IButton btnPay { get; }

        private decimal Due => delivery.Order.Sum;

        private static decimal Amount(string text) =>
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0;

        public void Open(Delivery kept)
        {
            delivery = kept;
            cash = card = bonus = string.Empty;
            app.Show(this);
        }

        /// <summary>Closes the delivery; a pickup order takes its bill with it.</summary>
        private void Pay()
        {
            delivery.Status = DeliveryStatus.Closed;
            delivery.Order.State = TableServiceState.Closed;
            if (!delivery.OrderType.IsCourier)
                delivery.BillPrinted = true;
            app.Show(app.List);
        }
    }
}
