using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Delivery
{
	/// <summary>
	/// Each test opens a cafe session as admin, builds a pickup order, then reopens it under other
	/// users and checks which buttons each user is offered.
	/// </summary>
	[TestFixture]
	public sealed class DeliverySS_ActiveButtons_UserRights : AutotestBase
	{
		/// <summary>
		/// Fixed test users. Each block below logs in as one of them and checks that user's
		/// expected button set.
		/// </summary>
		private readonly User admin = Users.Admin;
		private readonly User waiter3 = Users.Waiter3;
		private readonly User waiter4 = Users.Waiter4;
		private readonly User waiter5 = Users.Waiter5;
		private readonly User waiter6 = Users.Waiter6;

		/// <summary>
		/// The order goes through four states in turn: new, printed, cooked and closed. For each
		/// state, waiter3, waiter4, waiter5 and waiter6 each open it and the buttons are checked.
		/// </summary>
		[Test(Description = @"Проверка активности доставочных кнопок в самовывозной доставке для сотрудников с разными правами.")]
		public void DeliverySS_ActiveButtonsDependingUserRights()
		{
			CafeSession.OpenCafeSession(admin);

			// создаем доставку
			NomenclatureItem nomenclatureItem = NomenclatureItems.Borscht;

			var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			deliveriesListView.chkKeyboard.IsChecked = false;

			var deliveryEditView = deliveriesListView.CreatePickupDelivery();//готовим самовывоз клиенту
			var orderNum = deliveryEditView.Model.Number;

			deliveryEditView.OpenDeliveryDataTab(); //переходим в модель еще раз, т.к. паралельно еще переключаетися модель на редактирование 

			deliveryEditView.AddProducts(new[] { nomenclatureItem });
			
			deliveryEditView.SetRandomRequiredCustomerProperties();

			// The sum is read after the products are added, because it is later passed to
			// PayOrderFast to pay the order in full.
			var totalSum1 = deliveryEditView.Model.Order.Sum;

			deliveryEditView.SaveDelivery(false);
			

			//блокируем доставку
			ViewManager.ForceNavigateToDeliveriesListView().Delivery_btnLockClick();

			// выходим и заходим под курьером, принимаем заказ
			ViewManager.WaitForNavigate<ILoginView>();
			PersonalSession.OpenPersonalSession(waiter3);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			// The same deliveryEditView object is reused after every OpenDelivery. Its checks read
			// whichever order is currently open.
			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, false, false, false, false, false, true, true, true, true, false, false, false, true);

			// The lock button is pressed before every change of user. Each block that opens the
			// order ends with it.
			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под менеджером АЗС, принимаем заказ
			PersonalSession.OpenPersonalSession(waiter4);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, true, false, false, false, true, true, true, true, true, false, true, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под менеджером офиса, принимаем заказ
			PersonalSession.OpenPersonalSession(waiter5);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, true, false, false, false, true, true, true, true, true, false, true, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под официантом, доставка доступна только на просмотр
			PersonalSession.OpenPersonalSession(waiter6);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(false, false, false, false, false, false, true, true, true, true, true, false, false, false, true);

			deliveryEditView.Delivery_btnLockClick();

			//заходим под админом (просто печатаем заказ, чтобы проверить "Brarovo.Delivery.Print")
			UserLogin.LoginByCard(admin);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);
			deliveryEditView.PrintDelivery();
			ViewManager.ForceNavigateToDeliveriesListView().Delivery_btnLockClick();

			// выходим и заходим под курьером, просматриваем напечатанный заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter3);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, false, false, false, false, false, true, true, true, true, false, false, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под менеджером АЗС, просматриваем напечатанный заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter4);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, false, true, false, false, true, true, true, true, true, false, true, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под менеджером офиса, просматриваем напечатанный заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter5);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, false, true, false, false, true, true, true, true, true, false, true, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под официантом, просматриваем напечатанный заказ
			PersonalSession.OpenPersonalSession(waiter6);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(false, false, false, false, false, false, true, true, true, true, true, false, false, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// Становимся готовыми к выдаче
			UserLogin.LoginByCard(admin);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CookedDelivery();
			ViewManager.ForceNavigateToDeliveriesListView().Delivery_btnLockClick();

			///--->>>> Курьер

			// выходим и заходим под курьером, просматриваем заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter3);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, false, false, false, false, false, true, true, true, true, false, false, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под менеджером АЗС, просматриваем заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter4);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, false, false, false, false, true, true, true, true, true, false, true, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под менеджером офиса, просматривам заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter5);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(true, false, false, false, false, false, true, true, true, true, true, false, true, false, true);

			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под официантом, просматривам заказ
			PersonalSession.OpenPersonalSession(waiter6);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			deliveryEditView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryEditView.DeliveryEditCheckButtons(false, false, false, false, false, false, true, true, true, true, true, false, false, false, true);

			deliveryEditView.Delivery_btnLockClick();

			///--->>>> Закрываем заказ и переходим в закрытие 				

			// заходим под админом
			UserLogin.LoginByCard(admin);

			// Admin closes and pays the order so that the last four blocks see a closed order.
			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);

			//закрываем доставку
			deliveryEditView.CloseDelivery();


			//Платим
			var paymentView = ViewManager.WaitForNavigate<IPaymentView>();

			// Paying exactly totalSum1 settles the order, and the deliveries list is expected to
			// appear afterwards.
			paymentView.PayOrderFast(true, totalSum1);

			//разблокируем
			ViewManager.WaitForNavigate<IDeliveriesListView>().Delivery_btnLockClick();

			///--->>>> Работаем с закрытой доставкой 

			// заходим под курьером и проверяем закрытый заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter3);

			// Closed orders are listed only with this box checked, and it is set again after each
			// login. OpenDelivery then goes through the deliveriesListView object taken at the
			// start of the test.
			ViewManager.ForceNavigateToDeliveriesListView().chkShowClosed.IsChecked = true; //отображаем закрытые
			deliveriesListView.OpenDelivery(orderNum);

			// A closed order opens in IDeliveryOrderClosedView, not in the edit view, and the
			// remaining checks go through that object.
			var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryClosedView.DeliveryClosedCheckButtons(false, false, false, false, false, false, false, false, true, true, true, true, false, true, false, true, true, true);

			deliveryClosedView.Delivery_btnLockClick();

			// заходим под менеджером АЗС и проверяем закрытый заказ

			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter4);

			ViewManager.ForceNavigateToDeliveriesListView().chkShowClosed.IsChecked = true; //отображаем закрытые
			deliveriesListView.OpenDelivery(orderNum);

			deliveryClosedView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryClosedView.DeliveryClosedCheckButtons(true, false, false, false, false, false, false, false, true, true, true, true, false, true, false, true, true, true);

			deliveryClosedView.Delivery_btnLockClick();

			// выходим и заходим под менеджером офиса, проверяем закрытый заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter5);

			ViewManager.ForceNavigateToDeliveriesListView().chkShowClosed.IsChecked = true; //отображаем закрытые
			deliveriesListView.OpenDelivery(orderNum);

			deliveryClosedView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryClosedView.DeliveryClosedCheckButtons(true, false, false, false, false, false, false, false, true, true, true, true, false, true, false, true, true, true);

			deliveryClosedView.Delivery_btnLockClick();

			// выходим и заходим под официантом, проверяем закрытый заказ
			ViewManager.ForceNavigateToLoginView();
			UserLogin.LoginByCard(waiter6);

			ViewManager.ForceNavigateToDeliveriesListView().chkShowClosed.IsChecked = true; //отображаем закрытые
			deliveriesListView.OpenDelivery(orderNum);

			deliveryClosedView.CheckDeliveryNotEditableCustomerFields();

			//check view buttons
			deliveryClosedView.DeliveryClosedCheckButtons(false, false, false, false, false, false, false, false, true, true, true, true, false, true, false, true, true, true);

			deliveryClosedView.Delivery_btnLockClick();
		}

		/// <summary>
		/// Admin prints the order, then waiter6 tries to close and pay it. The attempt must ask for
		/// authorisation to take payments.
		/// </summary>
		[Test(Description = @"Проверка активности кнопок у самовывоза с оплатой при закрытии пользователем с правом D_CD")]
		public void DeliverySSPaymentAfterDeliveryD_CD()
		{
			CafeSession.OpenCafeSession(admin);

			// создаем доставку с оплатой при закрытии
			NomenclatureItem nomenclatureItem = NomenclatureItems.Borscht;

			var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			deliveriesListView.chkKeyboard.IsChecked = false;

			var deliveryEditView = deliveriesListView.CreatePickupDelivery();//готовим самовывоз клиенту
			var orderNum = deliveryEditView.Model.Number;

			deliveryEditView.AddProducts(new[] { nomenclatureItem });

			deliveryEditView.SetRandomRequiredCustomerProperties();

			// The order is printed before any other user opens it, so waiter6 closes a printed
			// order.
			deliveryEditView.PrintDelivery();


			ViewManager.WaitForNavigate<IDeliveriesListView>()
				.Delivery_btnLockClick();

			// выходим и заходим под waiter6
			PersonalSession.OpenPersonalSession(waiter6);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);
			deliveryEditView.CloseDelivery();

			//Платим без разрешения
			var paymentView = ViewManager.WaitForNavigate<IPaymentView>();
			// The amount is zero, so the result checked is the permission popup, not a completed
			// payment.
			paymentView.PayOrder(true, 0);

			// The popup label names the missing right. Its text must match the application's
			// wording exactly.
			Assert.AreEqual(ViewManager.WaitForNavigate<IPermissionPopup>().lblDescription.Text, @"Принимать платежи");

			//Pаботаем с закрытой доставкой 

			// заходим под администратором и проверяем закрытый заказ
			SlideCardService.Auth(admin.Card);

			ViewManager.WaitForNavigate<IDeliveriesListView>();
			deliveriesListView.chkShowClosed.IsChecked = true; //отображаем закрытые
			deliveriesListView.OpenDelivery(orderNum);

			var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			//check payment
			Assert.AreEqual(deliveryClosedView.Model.Status, DeliveryStatus.Closed, @"Проверка статуса доставки");

			//закрываем доставку
			deliveryClosedView.ExitFromDelivery();
		}

		/// <summary>
		/// Admin prints the order and adds a prepayment. Then waiter4 tries to close it, and
		/// closing must ask for an authorising card.
		/// </summary>
		[Test(Description = @"Проверка активности кнопок у самовывоза с оплатой при закрытии пользователем с правом D_MD")]
		public void DeliverySS_PaymentAfterDeliveryD_MD()
		{
			CafeSession.OpenCafeSession(admin);

			// создаем доставку с оплатой при закрытии
			NomenclatureItem nomenclatureItem = NomenclatureItems.Salad;

			var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			deliveriesListView.chkKeyboard.IsChecked = false;

			var deliveryEditView = deliveriesListView.CreatePickupDelivery();//готовим самовывоз клиенту
			var orderNum = deliveryEditView.Model.Number;

			deliveryEditView.SetRandomRequiredCustomerProperties();

			deliveryEditView.AddProducts(new[] { nomenclatureItem });

			// The order is printed before it is reopened from the list, where the prepayment is
			// added.
			deliveryEditView.PrintDelivery();

			ViewManager.WaitForNavigate<IDeliveriesListView>().OpenDelivery(orderNum);
			// The prepayment is made as admin while the order is still open in admin's session.
			deliveryEditView.AddDeliveryPrepayment(admin);//добавляем аванс

			//разблокируем
			deliveryEditView.Delivery_btnLockClick();

			// выходим и заходим под waiter4
			PersonalSession.OpenPersonalSession(waiter4);

			ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(orderNum);
			deliveryEditView.CloseDelivery();

			//неоплаченный заказ, закрываем отправкой на кассу: Получаем диалоговое окно с запросом на закрытие заказа
			var permissionPopup = ViewManager.WaitForNavigate<IPermissionPopup>();
			// Closing without the right stops at this popup. The label names the right being asked
			// for.
			Assert.AreEqual(permissionPopup.lblDescription.Text, @"Закрытие доставки");
			// Cancelling the popup must leave the order in New, so a refused authorisation does
			// not close it.
			permissionPopup.btnCancel.Click();

			Assert.AreEqual(deliveryEditView.Model.Status, DeliveryStatus.New, @"Проверка статуса доставки");

			// A second close attempt brings the popup back, and this time it is answered with a
			// card.
			deliveryEditView.CloseDelivery();

			//Получаем диалоговое окно с запросом на закрытие заказа
			ViewManager.WaitForNavigate<IPermissionPopup>();
			// The label is read through the popup object taken from the first attempt.
			Assert.AreEqual(permissionPopup.lblDescription.Text, @"Закрытие доставки");

			///--->>>> Работаем с закрытой доставкой 

			// заходим под администратором и проверяем закрытый заказ
			SlideCardService.Auth(admin.Card);

			ViewManager.WaitForNavigate<IDeliveriesListView>();
			// The closed order appears in the list only with this box checked.
			deliveriesListView.chkShowClosed.IsChecked = true; //отображаем закрытые

			deliveriesListView.OpenDelivery(orderNum);

			var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			//check payment
			Assert.AreEqual(deliveryClosedView.Model.Status, DeliveryStatus.Closed, @"Проверка статуса доставки");

			//закрываем доставку
			deliveryClosedView.ExitFromDelivery();
		}

	}
}
