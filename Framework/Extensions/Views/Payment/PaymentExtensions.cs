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
        /// Pays by card and bonuses as given and the rest in cash: the sum handed over, or the sum
        /// due where that is more, which leaves change only when <paramref name="changeFromCash"/>.
        /// </summary>
        public static void PayOrderFast(this IPaymentView view, bool changeFromCash, decimal ordersSum, decimal cardSum = 0, decimal bonusSum = 0)
        {
            var rest = Due(view) - cardSum - bonusSum;
            view.txtCard.Text = Format(cardSum);
            view.txtBonus.Text = Format(bonusSum);
            view.txtCash.Text = Format(changeFromCash ? Math.Max(ordersSum, rest) : rest);
            view.btnPay.Click();
        }

        /// <summary>Pays in cash, with or without printing the cheque.</summary>
        public static void PayOrderFast(this IPaymentView view, bool isPrintChecks, decimal sum)
        {
            view.chkPrintCheque.IsChecked = isPrintChecks;
            view.PayOrderFast(true, sum, 0, 0);
        }

        /// <summary>
        /// Pays in cash the sum given, or the sum due when it is 0, and presses Pay without waiting
        /// for what follows: the list, or the permission popup when the user may not take payments.
        /// </summary>
        public static void PayOrder(this IPaymentView view, bool isPrintChecks, decimal sum)
        {
            view.chkPrintCheque.IsChecked = isPrintChecks;
            view.txtCash.Text = Format(sum == 0 ? Due(view) : sum);
            view.btnPay.Click();
        }

        private static decimal Due(IPaymentView view) => decimal.Parse(view.lblSum.Text, CultureInfo.InvariantCulture);

        private static string Format(decimal sum) => sum.ToString(CultureInfo.InvariantCulture);
    }
}
