/*
 * NUnit UI tests that cancel a courier delivery from a different stage of its life in each test.
 * Every test opens a cafe session as the admin user and creates a delivery from the deliveries
 * list. It then moves the delivery forward with edit-view or closed-view actions, cancels it,
 * turns on the list's show-cancelled filter and reopens the delivery by its number. The test then
 * asserts the Cancelled status and courier order type, checks the closed view and exits. Each test
 * clears the filters it turned on as its last step, and one list-view object and one edit-view
 * object are reused across each test's navigations.
 */
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Cafe;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Delivery
{
	[TestFixture]
	public class CancelCourierDelivery : AutotestBase
	{
		/// <summary>
		/// One admin user is shared by every test in the fixture, and each test opens its cafe
		/// session with it before any navigation.
		/// </summary>
		private readonly User admin = Users.Admin;

        /// <summary>
        /// Отмена курьерской доставки из статуса Пора готовить.
        /// </summary>
        [Test(Description = "Отмена курьерской доставки из статуса Пора готовить.")]
		public void DeliveryCourier_Cancel_TimeToCook()
		{
			// Arrange
			CafeSession.OpenCafeSession(admin);

			// Only this test uses BigTasty; the other six build their delivery from Salad.
			var product = NomenclatureItems.BigTasty;
			// Only the order type's Name is used, compared as a string against the model's
			// OrderType.Name, so the two objects never need to be equal.
			var orderType = OrderTypes.DeliveryCourier;

			// The list view returned here is kept and reused for every later list action in the
			// test, including after the screens navigate back to the list.
			var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			var deliveryEditView = deliveriesListView.CreateDelivery();
			// The number is read before saving because it is the only key the test later uses to
			// find the delivery again, both before and after cancellation.
			var number = deliveryEditView.Model.Number;

			deliveryEditView.AddProducts(product);
			deliveryEditView.SetRandomRequiredCustomerProperties();

			// This is the only test that saves without printing or sending, and it pairs that with
			// ReturnNotPrintedOrder; the printed paths pair PrintDelivery with
			// ReturnPrintedOrder(true) instead.
			deliveryEditView.SaveDelivery(false);
			// The same deliveryEditView variable is used after reopening, so the test relies on
			// that object acting on the reopened delivery.
			deliveriesListView.OpenDelivery(number);

			// This is the cancelling step for this path; the list view is awaited before the
			// checkbox is touched.
			deliveryEditView.ReturnNotPrintedOrder();
			// The returned view is discarded because the earlier deliveriesListView variable is
			// used; the wait only keeps the next step from running before navigation finishes.
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			// The show-cancelled filter is turned on before the cancelled delivery is looked up by
			// number.
			deliveriesListView.chkShowCancelled.IsChecked = true;

			deliveriesListView.OpenDelivery(number);
			// A cancelled delivery is awaited as the closed-order view, not the edit view, so all
			// the assertions below read that view's model.
			var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			//Assert
			Assert.AreEqual(DeliveryStatus.Cancelled, deliveryOrderClosedView.Model.Status, "Проверка статуса доставки");
			Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

			// Bill buttons are checked with (false, false) after cancellation; the second flag
			// stays false in every path that does not go through SendDelivery(true, true).
			deliveryOrderClosedView.CheckDeliveryBillButton(false, false);
			deliveryOrderClosedView.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);
			// The test exits the closed view before resetting the filter on the list it returns
			// to.
			deliveryOrderClosedView.ExitFromDelivery(false);
			
			// This resets the filter turned on earlier in the same test.
			deliveriesListView.chkShowCancelled.IsChecked = false;
		}

        /// <summary>
        /// Отмена курьерской доставки из статуса Готовится.
        /// </summary>
        [Test(Description = "Отмена курьерской доставки из статуса Готовится.")]
        public void DeliveryCourier_Cancel_CookingStarted()
        {
            // Arrange
            CafeSession.OpenCafeSession(admin);

            // Salad is used here and in every test after this one.
            var product = NomenclatureItems.Salad;
            var orderType = OrderTypes.DeliveryCourier;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreateDelivery();
            var number = deliveryEditView.Model.Number;

            deliveryEditView.AddProducts(product);
            deliveryEditView.SetRandomRequiredCustomerProperties();

            // Here the delivery is printed rather than only saved, and it is reopened by number
            // because the test continues working on it.
            deliveryEditView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(number);

            // Before cancelling, the bill buttons are expected in the (true, false) state, the
            // reverse of the first flag after cancellation.
            deliveryEditView.CheckDeliveryBillButton(true, false);
            // The status is still expected to be New after printing; it is the Cancelled assertion
            // later that proves the cancellation worked.
            Assert.AreEqual(DeliveryStatus.New, deliveryEditView.Model.Status, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            // The printed order is cancelled through ReturnPrintedOrder(true), and then the list
            // view is awaited just as in the save-only path.
            deliveryEditView.ReturnPrintedOrder(true);
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowCancelled.IsChecked = true;

            // The number captured at creation still finds the delivery once the show-cancelled
            // filter is on.
            deliveriesListView.OpenDelivery(number);
            var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Assert
            Assert.AreEqual(DeliveryStatus.Cancelled, deliveryOrderClosedView.Model.Status, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            deliveryOrderClosedView.CheckDeliveryBillButton(false, false);
            deliveryOrderClosedView.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);
            deliveryOrderClosedView.ExitFromDelivery(false);

            deliveriesListView.chkShowCancelled.IsChecked = false;
        }

        /// <summary>
        /// Отмена курьерской доставки из статуса Приготовлен.
        /// </summary>
        [Test(Description = "Отмена курьерской доставки из статуса Приготовлен.")]
        public void DeliveryCourier_Cancel_Prepared()
        {
            // Arrange
            CafeSession.OpenCafeSession(admin);

            var product = NomenclatureItems.Salad;
            var orderType = OrderTypes.DeliveryCourier;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreateDelivery();
            var number = deliveryEditView.Model.Number;

            deliveryEditView.AddProducts(product);
            deliveryEditView.SetRandomRequiredCustomerProperties();

            deliveryEditView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(number);
            // CookedDelivery is the only step that sets this test apart from the previous one, and
            // the delivery is reopened after it so ReturnPrintedOrder acts on it.
            deliveryEditView.CookedDelivery();
            deliveriesListView.OpenDelivery(number);

            // Cancellation here uses the same ReturnPrintedOrder(true) call as the printed-only
            // path.
            deliveryEditView.ReturnPrintedOrder(true);
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowCancelled.IsChecked = true;

            deliveriesListView.OpenDelivery(number);
            var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Assert
            Assert.AreEqual(DeliveryStatus.Cancelled, deliveryOrderClosedView.Model.Status, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            deliveryOrderClosedView.CheckDeliveryBillButton(false, false);
            deliveryOrderClosedView.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);
            deliveryOrderClosedView.ExitFromDelivery(false);

            deliveriesListView.chkShowCancelled.IsChecked = false;
        }

        /// <summary>
        /// Отмена курьерской доставки из статуса Ждет отправки.
        /// </summary>
        [Test(Description = "Отмена курьерской доставки из статуса Ждет отправки.")]
        public void DeliveryCourier_Cancel_Waiting()
        {
            // Arrange
            CafeSession.OpenCafeSession(admin);

            var product = NomenclatureItems.Salad;
            var orderType = OrderTypes.DeliveryCourier;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreateDelivery();
            var number = deliveryEditView.Model.Number;

            deliveryEditView.AddProducts(product);
            deliveryEditView.SetRandomRequiredCustomerProperties();

            // The delivery is sent with (true, false), while the on-the-way and later paths use
            // (true, true); this flag pair is all that separates the Waiting start from the OnWay
            // one here.
            deliveryEditView.SendDelivery(true, false);
            deliveriesListView.OpenDelivery(number);

            // After sending, the delivery opens in the closed-order view, so cancellation goes
            // through CancelDelivery on that view instead of the edit view's return methods.
            var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryOrderClosedView.CheckDeliveryBillButton(true, false);
            // Cancelling returns to the list, which is awaited before the filter is set.
            deliveryOrderClosedView.CancelDelivery();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowCancelled.IsChecked = true;

            deliveriesListView.OpenDelivery(number);
            // The variable is reassigned to the view returned by this wait, so the assertions read
            // the reopened, cancelled delivery.
            deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Assert
            Assert.AreEqual(DeliveryStatus.Cancelled, deliveryOrderClosedView.Model.Status, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            deliveryOrderClosedView.CheckDeliveryBillButton(false, false);
            deliveryOrderClosedView.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);
            deliveryOrderClosedView.ExitFromDelivery(false);

            deliveriesListView.chkShowCancelled.IsChecked = false;
        }

        /// <summary>
        /// Отмена курьерской доставки из статуса В пути.
        /// </summary>
        [Test(Description = "Отмена курьерской доставки из статуса В пути.")]
        public void DeliveryCourier_Cancel_OnWay()
        {
            // Arrange
            CafeSession.OpenCafeSession(admin);

            var product = NomenclatureItems.Salad;
            var orderType = OrderTypes.DeliveryCourier;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreateDelivery();
            var number = deliveryEditView.Model.Number;

            deliveryEditView.AddProducts(product);
            deliveryEditView.SetRandomRequiredCustomerProperties();

            // Sending with (true, true) makes this and the later tests expect (true, true) bill
            // buttons before cancelling.
            deliveryEditView.SendDelivery(true, true);
            deliveriesListView.OpenDelivery(number);

            var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            // The bill buttons are checked before cancelling, and the same call is made with
            // (false, true) afterwards.
            deliveryOrderClosedView.CheckDeliveryBillButton(true, true);
            deliveryOrderClosedView.CancelDelivery();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowCancelled.IsChecked = true;

            deliveriesListView.OpenDelivery(number);
            deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Assert
            Assert.AreEqual(DeliveryStatus.Cancelled, deliveryOrderClosedView.Model.Status, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            // This test checks the fields before the bill buttons, the reverse of the other tests,
            // and keeps (false, true) after cancellation.
            deliveryOrderClosedView.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);
            deliveryOrderClosedView.CheckDeliveryBillButton(false, true);
            deliveryOrderClosedView.ExitFromDelivery(false);
            deliveriesListView.chkShowCancelled.IsChecked = false;
        }

        /// <summary>
        /// Отмена курьерской доставки из статуса Доставлен.
        /// </summary>
        [Test(Description = "Отмена курьерской доставки из статуса Доставлен.")]
        public void DeliveryCourier_Cancel_Delivered()
        {
            // Arrange
            CafeSession.OpenCafeSession(admin);

            var product = NomenclatureItems.Salad;
            var orderType = OrderTypes.DeliveryCourier;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreateDelivery();
            var number = deliveryEditView.Model.Number;

            deliveryEditView.AddProducts(product);
            deliveryEditView.SetRandomRequiredCustomerProperties();

            deliveryEditView.SendDelivery(true, true);
            deliveriesListView.OpenDelivery(number);

            var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryOrderClosedView.CheckDeliveryBillButton(true, true);
            // The delivery is marked delivered from the closed view, and the list is opened again
            // before cancelling.
            deliveryOrderClosedView.DeliveredDelivery();

            // Here no navigation wait follows, and the earlier deliveryOrderClosedView instance is
            // used for the next check and the cancellation.
            deliveriesListView.OpenDelivery(number);
            deliveryOrderClosedView.CheckDeliveryBillButton(true, true);
            deliveryOrderClosedView.CancelDelivery();
            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowCancelled.IsChecked = true;
            deliveriesListView.OpenDelivery(number);
            deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Assert
            Assert.AreEqual(DeliveryStatus.Cancelled, deliveryOrderClosedView.Model.Status, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            deliveryOrderClosedView.CheckDeliveryBillButton(false, true);
            deliveryOrderClosedView.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);
            deliveryOrderClosedView.ExitFromDelivery(false);
            // The list view returned by the wait is used directly to reset the filter, instead of
            // the deliveriesListView variable.
            ViewManager.WaitForNavigate<IDeliveriesListView>().chkShowCancelled.IsChecked = false;
        }

        /// <summary>
        /// Отмена курьерской доставки из статуса Закрыт.
        /// </summary>
        [Test(Description = "Отмена курьерской доставки из статуса Закрыт.")]
        public void DeliveryCourier_Cancel_Closed()
        {
            // Arrange
            CafeSession.OpenCafeSession(admin);

            var product = NomenclatureItems.Salad;
            var orderType = OrderTypes.DeliveryCourier;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveriesListView.CreateDelivery();
            var number = deliveryEditView.Model.Number;

            deliveryEditView.AddProducts(product);
            deliveryEditView.SetRandomRequiredCustomerProperties();

            // The data tab is opened before the New status and courier type are asserted on the
            // edit model, so both are checked before the delivery is sent.
            deliveryEditView.OpenDeliveryDataTab();
            Assert.AreEqual(DeliveryStatus.New, deliveryEditView.Model.Status, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            deliveryEditView.SendDelivery(true, true);
            deliveriesListView.OpenDelivery(number);

            var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            // This test closes the delivery, where the others cancel it, before the final
            // cancellation.
            deliveryOrderClosedView.CloseDelivery();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // The show-closed filter is a different checkbox from show-cancelled and is set so the
            // closed delivery can be reopened.
            deliveriesListView.chkShowClosed.IsChecked = true;

            // No navigation wait follows this open, and the Closed assertion below reads the
            // instance obtained before CloseDelivery.
            deliveriesListView.OpenDelivery(number);
            //Assert
            Assert.AreEqual(DeliveryStatus.Closed, deliveryOrderClosedView.Model.Status, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            // A closed delivery is then cancelled, so the test covers a cancellation that starts
            // from the Closed status.
            deliveryOrderClosedView.CheckDeliveryBillButton(true, true);
            deliveryOrderClosedView.CancelDelivery();
            ViewManager.WaitForNavigate<IDeliveriesListView>();

            // Both the closed and cancelled filters are on from here until the end of the test.
            deliveriesListView.chkShowCancelled.IsChecked = true;
            deliveriesListView.OpenDelivery(number);
            deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Assert
            Assert.AreEqual(DeliveryStatus.Cancelled, deliveryOrderClosedView.Model.Status, "Проверка статуса доставки");
            // The order type is asserted again after cancellation, so it is checked in the New,
            // Closed and Cancelled states in this test.
            Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = курьерская.");

            // As in the OnWay path, the fields are checked before the bill buttons, with (false,
            // true) expected after cancelling.
            deliveryOrderClosedView.DelCheckActiveFieldsClosed(DeliveryStatus.Cancelled);
            deliveryOrderClosedView.CheckDeliveryBillButton(false, true);
            deliveryOrderClosedView.ExitFromDelivery(false);

            // Both filters set in this test are reset, show-cancelled first and then show-closed.
            deliveriesListView.chkShowCancelled.IsChecked = false;
            deliveriesListView.chkShowClosed.IsChecked = false;
        }
    }
}
