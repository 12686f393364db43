using System.Linq;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// Taking a delivery through its course from the list, and returning a sent one.
    /// </summary>
    public static partial class DeliveriesListExtensions
    {
        /// <summary>
        /// Opens the listed delivery, checks its order type, sends it if it is still active and closes
        /// it; waits for the list.
        /// </summary>
        public static void CloseDeliveryFast(this IDeliveriesListView view, int number, OrderType orderType)
        {
            view.OpenDelivery(number);
            if (ViewManager.ActiveView is IDeliveryEditView edit)
            {
                Assert.AreEqual(orderType.Name, edit.Model.OrderType.Name, "Проверка типа заказа доставки");
                edit.SendDelivery();
                view.OpenDelivery(number);
            }
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
        }

        /// <summary>
        /// Checks that the delivery is not among the open ones: turns off the list's filters that show
        /// closed and cancelled deliveries, and they stay off.
        /// </summary>
        public static void CheckDeliveryIsNotOpened(this IDeliveriesListView view, int number)
        {
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            view.chkShowClosed.IsChecked = false;
            view.chkShowCancelled.IsChecked = false;
            WaitHelper.WaitForEquals(() => view.lstDeliveries.Items.Count(d => d.Number == number), 0,
                $"Доставка №{number} не должна быть в списке открытых");
        }

        /// <summary>Takes the sent delivery back for editing; its edit view is shown then.</summary>
        public static void ReturnDelivery(this IDeliveriesListView view, int number)
        {
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            view.lstDeliveries.Select(view.lstDeliveries.Items.Single(d => d.Number == number));
            view.btnReturnDelivery.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }
    }
}
