using Brarovo.Front.Automation.Interfaces.Views;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    public static partial class DeliveryViewExtensions
    {
        /// <summary>Prints the delivery bill; the view stays open.</summary>
        public static void PrintDeliveryBill(this IDeliveryView view) => view.btnPrintDeliveryBill.Click();

        /// <summary>Checks the bill button ("Накладная") and the bill-copy button ("Копия накладной").</summary>
        public static void CheckDeliveryBillButton(this IDeliveryView view, bool billActive, bool copyActive = false)
        {
            Assert.AreEqual(billActive, view.btnPrintDeliveryBill.IsActive, "Доступность кнопки \"Накладная\"");
            Assert.AreEqual(copyActive, view.btnPrintDeliveryBillCopy.IsActive, "Доступность кнопки \"Копия накладной\"");
        }
    }
}
