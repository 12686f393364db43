using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// What a cashier does in the view of a sent or finished delivery.
    /// </summary>
    public static partial class DeliveryClosedExtensions
    {
        /// <summary>Checks the fields and buttons offered for a delivery with that status.</summary>
        public static void DelCheckActiveFieldsClosed(this IDeliveryOrderClosedView view, DeliveryStatus currentStatus)
        {
            Assert.AreEqual(currentStatus, view.Model.Status, "Проверка статуса доставки");
            var finished = currentStatus == DeliveryStatus.Closed || currentStatus == DeliveryStatus.Cancelled;
            Assert.AreEqual(!finished, view.txtCustomerName.IsActive, "Поле \"Имя клиента\"");
            Assert.IsTrue(view.btnCancel.IsActive, "Кнопка \"Выход\"");
        }

        /// <summary>Leaves the delivery for the list.</summary>
        public static void ExitFromDelivery(this IDeliveryOrderClosedView view, bool saveChanges = false)
        {
            view.OpenDeliveryDataTab();
            view.btnCancel.Click();
            FixtureManager.Application.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }
    }
}
