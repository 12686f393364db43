/*
 * An NUnit fixture that drives the front-end UI to create pickup (self-service) delivery orders
 * holding one salad, move each one to a different status, and then cancel it. Each test opens a
 * cafe session as the admin user and creates the delivery from the deliveries list. It keeps the
 * delivery's number, because that number is the only way the order is found again through the
 * list. After the cancel step, each test turns on a list filter, reopens the order in the
 * closed-order view and checks its status, order type, fields and bill button. Each test turns its
 * filters off again so that the filters do not change the list in later tests.
 */
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// Тестирование отмены самовывозных доставок.
    /// </summary>
    [TestFixture]
    public class CancelSelfServiceDelivery : AutotestBase
    {
        /// <summary>
        /// Кассир.
        /// </summary>
        private readonly User admin = Users.Admin;

        #region Cancel SS delivery

        /// <summary>
        /// Отмена самовывозной доставки из статуса Пора готовить.
        /// </summary>
        [Test(Description = "Отмена самовывозной доставки из статуса Пора готовить.")]
        public void DeliverySS_CancelTimeToCook()
        {
            // Each test opens the cafe session itself, so no test depends on another having run
            // before it.
            CafeSession.OpenCafeSession(admin);

            var foodName = NomenclatureItems.Salad;
            var orderTypeSelfServ = OrderTypes.DeliverySelfService;

            // Создание деливери
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreatePickupDelivery();
            // The number is read straight after creation, while the form is still open. All the
            // later OpenDelivery calls use it to find this exact order in the list.
            var numberDelivery = deliveryEditView.Model.Number; // запоминаем номер
            deliveryEditView.AddProducts(foodName);
            deliveryEditView.SetRandomRequiredCustomerProperties();
            // The delivery is saved without printing, so it stays in the status before cooking.
            // That is the case this test cancels from.
            deliveryEditView.SaveDelivery();

            // проверка кнопки "отменить заказ" при статусе заказа - пора готовить
            deliveriesListView.OpenDelivery(numberDelivery);
            // The unprinted variant of the return is used here. The later tests print first and
            // then call ReturnPrintedOrder instead.
            deliveryEditView.ReturnNotPrintedOrder();

            // The test waits for the list before it touches the filter, because the list view must
            // be active for the checkbox to apply.
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // Turning on the show-cancelled filter lets the list offer the cancelled order to
            // OpenDelivery.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            deliveriesListView.OpenDelivery(numberDelivery);
            // A cancelled order opens in the closed-order view rather than the edit view, so the
            // test waits for that view type.
            var closedDeliv = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            closedDeliv.OpenDeliveryDataTab();

            Assert.AreEqual(closedDeliv.Model.Status, DeliveryStatus.Cancelled, "Проверка статуса доставки");
            Assert.AreEqual(orderTypeSelfServ.Name, closedDeliv.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            closedDeliv.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);

            closedDeliv.CheckDeliveryBillButton(false, false); // кнопка распечатать счет недоступна
            closedDeliv.ExitFromDelivery(false); // выход из закрытия
            // The filter is turned off again so that it does not change the list in later tests.
            deliveriesListView.chkShowCancelled.IsChecked = false;
        }

        /// <summary>
        /// Отмена самовывозной доставки из статуса Готовится.
        /// </summary>
        [Test(Description = "Отмена самовывозной доставки из статуса Готовится.")]
        public void DeliverySS_CancelCookingStarted()
        {
            CafeSession.OpenCafeSession(admin);

            var foodName = NomenclatureItems.Salad;
            var orderTypeSelfServ = OrderTypes.DeliverySelfService;

            // Создание деливери
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreatePickupDelivery();
            var numberDelivery = deliveryEditView.Model.Number; // запоминаем номер
            deliveryEditView.AddProducts(foodName);
            deliveryEditView.SetRandomRequiredCustomerProperties();
            // Checking for New before printing gives a known starting status, so the later
            // Cancelled result shows a real change of status.
            Assert.AreEqual(deliveryEditView.Model.Status, DeliveryStatus.New, "Проверка статуса доставки");
            Assert.AreEqual(orderTypeSelfServ.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");

            // проверка кнопки "отменить заказ" при статусе заказа - готовится
            deliveryEditView.PrintDelivery();
            // After printing, the same deliveryEditView object is used again once the order is
            // reopened by its number.
            deliveriesListView.OpenDelivery(numberDelivery);
            // The bill button is checked with a first argument of true before cancellation,
            // against false on the cancelled order further down.
            deliveryEditView.CheckDeliveryBillButton(true, false); // кнопка распечатать счет доступна
            deliveryEditView.ReturnPrintedOrder(waitCooking: true); // ожидание в статусе - готовится.

            // As in the first test, the list must be back before the cancelled filter is set.
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowCancelled.IsChecked = true;

            deliveriesListView.OpenDelivery(numberDelivery);
            var closedDeliv = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            closedDeliv.OpenDeliveryDataTab();

            Assert.AreEqual(closedDeliv.Model.Status, DeliveryStatus.Cancelled, "Проверка статуса доставки");
            Assert.AreEqual(orderTypeSelfServ.Name, closedDeliv.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            closedDeliv.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);

            closedDeliv.CheckDeliveryBillButton(false, false); // кнопка распечатать счет недоступна
            closedDeliv.ExitFromDelivery(false); // выход из закрытия
            deliveriesListView.chkShowCancelled.IsChecked = false;
        }

        /// <summary>
        /// Отмена самовывозной доставки из статуса Приготовлен.
        /// </summary>
        [Test(Description = "Отмена самовывозной доставки из статуса Приготовлен.")]
        public void DeliverySS_Cancel_Prepared()
        {
            CafeSession.OpenCafeSession(admin);

            var foodName = NomenclatureItems.Salad;
            var orderTypeSelfServ = OrderTypes.DeliverySelfService;

            // Создание деливери
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreatePickupDelivery();
            var numberDelivery = deliveryEditView.Model.Number; // запоминаем номер
            // добавляем блюдо
            deliveryEditView.AddProducts(foodName);
            deliveryEditView.SetRandomRequiredCustomerProperties();

            // проверка кнопки "отменить заказ" при статусе заказа - приготовлен
            deliveryEditView.PrintDelivery();
            deliveriesListView.OpenDelivery(numberDelivery);
            // The order is printed first and then marked as cooked, so it passes through cooking
            // before it reaches the prepared status that this test cancels from.
            deliveryEditView.CookedDelivery();
            // The order has to be opened again after marking it cooked before the bill button and
            // the return can be used.
            deliveriesListView.OpenDelivery(numberDelivery);
            deliveryEditView.CheckDeliveryBillButton(true, false); // кнопка распечатать счет доступна
            deliveryEditView.ReturnPrintedOrder(waitCooking: true); // ожидание в статусе - готовится.

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowCancelled.IsChecked = true;

            deliveriesListView.OpenDelivery(numberDelivery);
            var closedDeliv = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            closedDeliv.OpenDeliveryDataTab();

            Assert.AreEqual(closedDeliv.Model.Status, DeliveryStatus.Cancelled, "Проверка статуса доставки");
            Assert.AreEqual(orderTypeSelfServ.Name, closedDeliv.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            closedDeliv.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);

            closedDeliv.CheckDeliveryBillButton(false, false); // кнопка распечатать счет недоступна
            closedDeliv.ExitFromDelivery(false); // выход из закрытия
            deliveriesListView.chkShowCancelled.IsChecked = false;
        }

        /// <summary>
        /// Отмена самовывозной доставки из статуса Закрыт.
        /// </summary>
        [Test(Description = "Отмена самовывозной доставки из статуса Закрыт.")]
        public void DeliverySS_CancelClosed()
        {
            CafeSession.OpenCafeSession(admin);

            var foodName = NomenclatureItems.Salad;
            var orderTypeSelfServ = OrderTypes.DeliverySelfService;

            // Создание деливери
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreatePickupDelivery();
            var numberDelivery = deliveryEditView.Model.Number; // запоминаем номер
            deliveryEditView.AddProducts(foodName);
            // The order total is read once the product is added; it is the sum later passed to the
            // fast payment.
            var orderSumm = deliveryEditView.Model.Order.Sum; // сумма заказа для оплаты
            deliveryEditView.SetRandomRequiredCustomerProperties();

            // The status and order type are checked on the data tab before the order is closed.
            deliveryEditView.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditView.Model.Status, DeliveryStatus.New, "Проверка статуса доставки");
            Assert.AreEqual(orderTypeSelfServ.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");

            // проверка кнопки "отменить заказ" при статусе заказа - закрыт
            deliveryEditView.CloseDelivery();
            // Closing leads to the payment view. The order is paid there by the fast path, with
            // change from cash, for the sum read earlier; a different sum would not match the
            // order.
            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(changeFromCash: true, ordersSum: orderSumm);

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // A closed order needs the show-closed filter, not the show-cancelled one, to be
            // offered by the list.
            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(numberDelivery);
            var closedDeliv = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            closedDeliv.OpenDeliveryDataTab();

            // The order must be Closed before cancelling, or the test would not cover cancelling
            // from the closed status.
            Assert.AreEqual(closedDeliv.Model.Status, DeliveryStatus.Closed, "Проверка статуса доставки");
            Assert.AreEqual(orderTypeSelfServ.Name, closedDeliv.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");

            // Only this test cancels from the closed-order view; the other three cancel through a
            // return in the edit view.
            closedDeliv.CancelDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowCancelled.IsChecked = true;

            deliveriesListView.OpenDelivery(numberDelivery);
            // The view is fetched again after reopening rather than reusing the earlier instance.
            closedDeliv = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            closedDeliv.OpenDeliveryDataTab();

            Assert.AreEqual(closedDeliv.Model.Status, DeliveryStatus.Cancelled, "Проверка статуса доставки");
            Assert.AreEqual(orderTypeSelfServ.Name, closedDeliv.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            closedDeliv.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);

            // The second argument is true here and false in the other three tests; this is the
            // only place where that check differs.
            closedDeliv.CheckDeliveryBillButton(false, true); // кнопка распечатать счет недоступна
            closedDeliv.ExitFromDelivery(false); // выход из закрытия
            // The test waits for the list again after leaving the order and only then clears the
            // cancelled filter.
            ViewManager.WaitForNavigate<IDeliveriesListView>().chkShowCancelled.IsChecked = false;
            // The closed filter turned on above is turned off too, so it does not change the list
            // in other tests.
            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        #endregion
    }
}
