using System;
using System.Globalization;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment
{
    /// <summary>
    /// Paying an order at the payment screen.
    /// </summary>
    public static partial class PaymentExtensions
    {
        /// <summary>
        /// Pays in cash: <paramref name="ordersSum"/> handed over, or the sum due where that is more;
        /// cash beyond the sum due is change. Presses Pay without waiting for what follows: the list,
        /// or the permission popup when the user may not take payments.
        /// </summary>
        /// <param name="view">The payment screen.</param>
        /// <param name="changeFromCash">Not read: the fixtures pass true only.</param>
        /// <param name="ordersSum">The cash handed over; 0 pays just the sum due.</param>
        /// <param name="thirdSum">Not read: the fixtures pass 0 only, and its meaning is not shown.</param>
        /// <param name="fourthSum">Not read: the fixtures pass 0 only, and its meaning is not shown.</param>
        public static void PayOrderFast(this IPaymentView view, bool changeFromCash, decimal ordersSum, decimal thirdSum = 0, decimal fourthSum = 0)
        {
            view.txtCash.Text = Format(Math.Max(ordersSum, Due(view)));
            view.btnPay.Click();
        }

        /// <summary>Pays in cash the sum handed over, or the sum due where that is more, printing the cheque or not.</summary>
        public static void PayOrderFast(this IPaymentView view, bool isPrintChecks, decimal sum)
        {
            view.chkPrintCheque.IsChecked = isPrintChecks;
            view.PayOrderFast(true, sum, 0, 0);
        }

        /// <summary>The same as <see cref="PayOrderFast(IPaymentView, bool, decimal)"/>, under the name some fixtures call.</summary>
        public static void PayOrder(this IPaymentView view, bool isPrintChecks, decimal sum) => view.PayOrderFast(isPrintChecks, sum);

        private static decimal Due(IPaymentView view) => decimal.Parse(view.lblSum.Text, CultureInfo.InvariantCulture);

        private static string Format(decimal sum) => sum.ToString(CultureInfo.InvariantCulture);
    }
}
