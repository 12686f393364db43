// Stand-in for the Front application: the payment screen taking a prepayment for a delivery.
using System;

namespace Brarovo.Front.Stub
{
    /// <summary>A prepayment is the order's sum paid before the delivery leaves; the delivery stays open.</summary>
    internal sealed partial class PaymentView
    {
        private Action<decimal> prepaid;

        /// <summary>Shows the sum of the delivery being edited; paying it hands the sum back.</summary>
        public void OpenPrepayment(Delivery draft, Action<decimal> onPaid)
        {
            Open(draft);
            prepaid = onPaid;
        }

        private void TakePrepayment()
        {
            var done = prepaid;
            prepaid = null;
            done(Due);
        }
    }
}
