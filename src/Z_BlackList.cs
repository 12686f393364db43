/*
 * Runs six NUnit UI tests of the customer "high risk" flag and its reason text on delivery orders.
 * Each test opens a cafe session as the admin user, forces navigation to the deliveries list and
 * creates a delivery. It then sets or changes the flag and reason, moves the delivery through its
 * statuses, and reopens it by its number after each step to check the customer model. Most tests
 * then start a new delivery for a customer who is already flagged, or who shares a phone, address
 * or discount card with one, and expect a warning popup with a fixed message. Because the same
 * view objects are reused after every reopen, the steps only work in the order written.
 */
#region

using System;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

#endregion

namespace Brarovo.Front.Automation.Tests.Delivery
{
	/// <summary>
	/// Every test ends by returning or closing the last delivery it created. The first and last
	/// steps of each test follow the same pattern, so a new test can copy that frame.
	/// </summary>
	[TestFixture]
	public class Z_BlackList : AutotestBase
	{
		/// <summary>
		/// This is the single account passed to OpenCafeSession by all six tests. It is readonly,
		/// so the user cannot change partway through the fixture.
		/// </summary>
		private readonly User admin = Users.Admin;

		/// <summary>
		/// Courier flow. A flag and reason set on a new delivery must stay on the customer through
		/// print, cook, send, deliver, close and cancel. Picking the same customer for a new
		/// courier delivery must then raise the high-risk warning before the editor opens.
		/// </summary>
		[Test(Description = "Проверка флага Высокий риск во всех статусах курьерской доставки")]
		public void DeliveryCourier_IsBlackFlagForAllStatusAndCheckMsgOnCreation()
		{
			// The session must be open before the deliveries list is navigated to, so this call
			// comes first in every test.
			CafeSession.OpenCafeSession(admin);
			// The same menu item is used for the first delivery and for the follow-up delivery at
			// the end of the test.
			NomenclatureItem productItem = NomenclatureItems.Buterbrod;
			//Причина Высокий риск
			string reasontBlackList1 = "Не забрали заказ";
			//навигация к списку курьерских доставок
			var deliveriesView1 = ViewManager.ForceNavigateToDeliveriesListView();
			//создаем доставку
			var deliveryEditView1 = deliveriesView1.CreateDelivery();
			// Only the surname is passed explicitly. The other required customer fields come from
			// the random fill that runs just before it.
			deliveryEditView1.SetRandomRequiredCustomerProperties();
			// This surname comes from the shared test client data, so each run of this test reuses
			// it. The later customer search therefore also depends on the name produced by the
			// random fill.
			deliveryEditView1.FillDeliveryClientInfo(
					lastName: DeliveryClients.Pavel.Surname);
			// A product is added before the flag is touched. A delivery without one is not saved
			// anywhere in these tests.
			deliveryEditView1.AddProducts(new[] { productItem });
			// The black-list button is clicked only after this tab is open, so this call must stay
			// before it.
			deliveryEditView1.OpenDeliveryDataTab();
			//выставляем признак Высокий риск и указываем причину
			deliveryEditView1.btnBlackListInfo.Click();
			// This popup is opened by hand only to check its button rules. The flag that is
			// actually stored is set later through SetDelivery_BlackList.
			var changeCustomerBlackListInfoPopup = ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>();
			//у поля "коментарий могут быть любые значения или их отсутсвие
			Assert.True(changeCustomerBlackListInfoPopup.btnOk.IsActive, "Кнопка ОК активна.");
			Assert.True(changeCustomerBlackListInfoPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
			// Ticking the flag while the comment box is empty must disable OK, so the popup cannot
			// confirm a high-risk flag without a reason. Cancel must stay enabled.
			changeCustomerBlackListInfoPopup.chkInBlackList.IsChecked = true;
			Assert.IsEmpty(changeCustomerBlackListInfoPopup.txtComment.Text);
			Assert.False(changeCustomerBlackListInfoPopup.btnOk.IsActive, "Кнопка ОК неактивна.");
			Assert.True(changeCustomerBlackListInfoPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
			// Cancel leaves the popup without applying the ticked flag. The helper on the next
			// line sets the flag together with a non-empty reason.
			changeCustomerBlackListInfoPopup.btnCancel.Click();
			deliveryEditView1.SetDelivery_BlackList(isBlackList: true, blackListReason: reasontBlackList1);
			// The number is read while the editor still shows this delivery. It is the key for
			// every OpenDelivery call in the rest of the test.
			var deliveryAutomationIdDeliveryStatusNew = deliveryEditView1.Model.Number;
			deliveryEditView1.SaveDelivery();
			// After saving, the delivery is reopened from the list. The same deliveryEditView1
			// object is then read, so each check reflects the stored state, not the values typed
			// in.
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			Assert.IsTrue(deliveryEditView1.Model.Customer.InBlackList);
			// The reason must come back character for character. AreEqual compares the full
			// string, so any trimming or truncation on save would fail here.
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			// The flag and reason are checked twice: once through the model and once through the
			// view's own fields via CheckBlackListFiels.
			deliveryEditView1.CheckBlackListFiels(isBlackList: true);
			// Name and surname are taken from the saved customer, not from the input, because only
			// the surname was given explicitly. They feed the search string and the expected
			// warning text at the end of the test.
			string customerName1 = deliveryEditView1.Model.Customer.Name;
			string customerSurname1 = deliveryEditView1.Model.Customer.Surname;
			//печатаем чек, и проверяем
			deliveryEditView1.PrintDelivery(ChequePrinter.Local);
			// The reopen-and-check block is repeated after every status change. The flag and
			// reason must survive printing, which is the first step that moves the delivery out of
			// its new state.
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			Assert.IsTrue(deliveryEditView1.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryEditView1.CheckBlackListFiels(isBlackList: true);
			//готовим
			deliveryEditView1.CookedDelivery();
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// These checks run after cooking, still in the edit view.
			Assert.IsTrue(deliveryEditView1.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryEditView1.CheckBlackListFiels(isBlackList: true);
			//отправляем курьером
			deliveryEditView1.SendDelivery(fastPayment: true);
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// Once the courier has been sent, the delivery opens in the closed-order view rather
			// than the edit view. This view is waited for, and its model is used for every check
			// from here on.
			var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			// The same field check is run against the closed-order view.
			deliveryOrderClosedView.CheckBlackListFiels(isBlackList: true);
			//отмечаем доставленным
			deliveryOrderClosedView.SendDelivery(false, true);
			//проверяем 
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// The result is not stored. The waiting only ensures the view is back before the
			// deliveryOrderClosedView captured earlier is read again.
			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CheckBlackListFiels(isBlackList: true);
			//закрываем
			deliveryOrderClosedView.DeliveredDelivery();
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// After DeliveredDelivery the delivery is reopened and checked a fifth time.
			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CheckBlackListFiels(isBlackList: true);
			// CloseDelivery moves the delivery to a status that is reopened only after the closed
			// filter is ticked.
			deliveryOrderClosedView.CloseDelivery();
			// The filter is ticked before OpenDelivery, so the closed delivery can be found in the
			// list.
			deliveriesView1.chkShowClosed.IsChecked = true;
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CheckBlackListFiels(isBlackList: true);
			//отменяем
			deliveryOrderClosedView.CancelDelivery();
			// The cancelled filter is ticked in the same way before the next reopen.
			deliveriesView1.chkShowCancelled.IsChecked = true;
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CheckBlackListFiels(isBlackList: true);
			// This leaves the closed-order view so the list buttons can be used to start the
			// second delivery.
			deliveryOrderClosedView.ExitFromDelivery(false);
			//Редактирование курьерской доставки, после добавления клиента
			deliveriesView1.btnCreateCourierDelivery.Click();
			// Creating a courier delivery from the list starts with a customer search popup
			// instead of an empty editor.
			var clientSelectPopup1 = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
			// The search text is the name, a space, then the surname. For example, name "N1" and
			// surname "S1" give "N1 S1".
			clientSelectPopup1.txtSearchString.Text = customerName1 + " " + customerSurname1;
			// The wait ends only when the list holds exactly one customer. The ElementAt(0) click
			// below then selects the customer created above and no other.
			WaitHelper.WaitForState(() => clientSelectPopup1.lstItems.Items.Count == 1,
					"Ожидаем, пока найдётся нужный клиент",
					nameof(DeliveryCourier_IsBlackFlagForAllStatusAndCheckMsgOnCreation));
			clientSelectPopup1.lstItems.Click(clientSelectPopup1.lstItems.Items.ElementAt(0));
			clientSelectPopup1.btnOk.Click();
			//подтверждаем всплывающее окно Клиент в черном списке
			var customerInBlackListWarningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
			// Both buttons must be enabled, so the user can either back out or go on with the
			// flagged customer.
			Assert.True(customerInBlackListWarningPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
			Assert.True(customerInBlackListWarningPopup.btnOk.IsActive, "Кнопка ОК активна.");
			// The message puts the surname first, which is the reverse of the search string. With
			// name "N1" and surname "S1" it expects «S1 N1» inside the fixed sentence.
			// Does.Contain allows other text around it.
			string msgCustomerInBlackList = "Клиент «" + customerSurname1 + " " + customerName1 + "» находится в статусе \"высокий риск\".";
			Assert.That(customerInBlackListWarningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList), "Проверка текста сообщения");
			// OK on the warning continues into the editor for the new delivery, so the edit view
			// variable is reassigned here.
			customerInBlackListWarningPopup.btnOk.Click();
			deliveryEditView1 = ViewManager.WaitForNavigate<IDeliveryEditView>();
			// The new delivery must carry the customer's stored flag and reason straight away.
			Assert.IsTrue(deliveryEditView1.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//убираем отметку Высокий риск
			deliveryEditView1.SetDelivery_BlackList(isBlackList: false, blackListReason: null);
			// A product is added because the new delivery starts empty and must be saved.
			deliveryEditView1.AddProducts(new[] { productItem });
			var deliveryAutomationIdDeliveryStatusNew3 = deliveryEditView1.Model.Number;
			deliveryEditView1.SaveDelivery();
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew3);
			// After the flag is removed, it must read false.
			Assert.IsFalse(deliveryEditView1.Model.Customer.InBlackList);
			// The reason is still expected to equal the old text, so removing the flag keeps the
			// stored reason.
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//удаляем доставку, чтобы не мешала дальнейшим тестам
			deliveryEditView1.ReturnNotPrintedOrder();
		}

		/// <summary>
		/// Pickup flow. It follows the courier test, but has no send or delivered steps, closes
		/// through the payment screen, and uses a long literary reason text in place of the short
		/// one.
		/// </summary>
		[Test(Description = "Проверка флага Высокий риск во всех статусах самовывозной доставки")]
		public void DeliverySS_IsBlackFlagForAllStatusAndCheckMsgOnCreation()
		{
			CafeSession.OpenCafeSession(admin);
			// The same menu item is used for both pickup deliveries.
			NomenclatureItem productItem = NomenclatureItems.Buterbrod;
			//Причина Высокий риск
			string reasontBlackList1 = "На краю дороги стоял дуб. Вероятно, в десять раз старше берез, составлявших лес, он был в десять раз толще и в два раза выше каждой березы. Это был огромный в два обхвата дуб с обломанными, давно видно, суками и с обломанной корой, заросшей старыми болячками. С огромными своими неуклюжими, несимметрично-растопыренными  корявыми руками и пальцами, он старым, сердитым и презрительным уродом стоял между улыбающимися березами. Только он один не хотел подчиняться обаянию весны и не хотел СИМВОЛОВ 500";
			//навигация к списку курьерских доставок
			var deliveriesView1 = ViewManager.ForceNavigateToDeliveriesListView();
			//создаем доставку
			var deliveryEditView1 = deliveriesView1.CreatePickupDelivery();
			// As in the courier test, only the surname is given. The rest of the required customer
			// data comes from the random fill.
			deliveryEditView1.SetRandomRequiredCustomerProperties();
			deliveryEditView1.FillDeliveryClientInfo(
					lastName: DeliveryClients.Pavel.Surname);
			deliveryEditView1.AddProducts(new[] { productItem });
			deliveryEditView1.OpenDeliveryDataTab();
			//выставляем признак Высокий риск и указываем причину
			deliveryEditView1.btnBlackListInfo.Click();
			// This popup goes through the same button checks as in the courier test, before the
			// real flag is set through the helper.
			var changeCustomerBlackListInfoPopup = ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>();
			//у поля "коментарий могут быть любые значения или их отсутсвие
			Assert.True(changeCustomerBlackListInfoPopup.btnOk.IsActive, "Кнопка ОК активна.");
			Assert.True(changeCustomerBlackListInfoPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
			changeCustomerBlackListInfoPopup.chkInBlackList.IsChecked = true;
			Assert.IsEmpty(changeCustomerBlackListInfoPopup.txtComment.Text);
			// An empty comment with the flag ticked must disable OK here as well.
			Assert.False(changeCustomerBlackListInfoPopup.btnOk.IsActive, "Кнопка ОК неактивна.");
			Assert.True(changeCustomerBlackListInfoPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
			changeCustomerBlackListInfoPopup.btnCancel.Click();
			// The long reason is stored through the helper. The AreEqual checks below then confirm
			// the full text comes back unchanged after every status change.
			deliveryEditView1.SetDelivery_BlackList(isBlackList: true, blackListReason: reasontBlackList1);
			// This number is the key for every reopen in this test.
			var deliveryAutomationIdDeliveryStatusNew = deliveryEditView1.Model.Number;
			deliveryEditView1.SaveDelivery();
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			Assert.IsTrue(deliveryEditView1.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryEditView1.CheckBlackListFiels(isBlackList: true);
			string customerName1 = deliveryEditView1.Model.Customer.Name;
			string customerSurname1 = deliveryEditView1.Model.Customer.Surname;
			// The order total is read before printing. It is needed later, when closing a pickup
			// delivery opens the payment screen.
			decimal orderSum = deliveryEditView1.Model.Order.Sum;

			//печатаем чек, и проверяем
			deliveryEditView1.PrintDelivery(ChequePrinter.Local);
			// The flag and reason are checked after printing.
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			Assert.IsTrue(deliveryEditView1.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryEditView1.CheckBlackListFiels(isBlackList: true);

			//готовим
			deliveryEditView1.CookedDelivery();
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// The flag and reason are checked again after cooking, still in the edit view.
			Assert.IsTrue(deliveryEditView1.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryEditView1.CheckBlackListFiels(isBlackList: true);

			//закрываем
			deliveryEditView1.CloseDelivery();
			// The delivery is paid with the total captured earlier. The first argument is passed
			// exactly as in the courier flow's fast payment.
			ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(true, orderSum);

			// The list must be back before the closed filter is ticked; otherwise the checkbox
			// would not be there to set.
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			deliveriesView1.chkShowClosed.IsChecked = true;
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// A closed pickup delivery opens in the closed-order view, and this view's model is
			// checked from here on.
			var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CheckBlackListFiels(isBlackList: true);

			//отменяем
			deliveryOrderClosedView.CancelDelivery();
			// After cancelling, the list is waited for before the cancelled filter is ticked.
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			deliveriesView1.chkShowCancelled.IsChecked = true;
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// The variable is reassigned to the newly shown view before the checks.
			deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CheckBlackListFiels(isBlackList: true);
			// Exiting the view brings the list buttons back for the second delivery.
			deliveryOrderClosedView.ExitFromDelivery(false);

			//Редактирование доставки, после добавления клиента
			deliveriesView1.btnCreateSelfServiceDelivery.Click();
			var clientSelectPopup1 = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
			clientSelectPopup1.txtSearchString.Text = customerName1 + " " + customerSurname1;
			// Exactly one search hit is needed, so that ElementAt(0) selects the flagged customer.
			WaitHelper.WaitForState(() => clientSelectPopup1.lstItems.Items.Count == 1,
					"Ожидаем, пока найдётся нужный клиент",
					nameof(DeliverySS_IsBlackFlagForAllStatusAndCheckMsgOnCreation));
			clientSelectPopup1.lstItems.Click(clientSelectPopup1.lstItems.Items.ElementAt(0));
			clientSelectPopup1.btnOk.Click();
			//подтверждаем всплывающее окно Клиент в черном списке
			var customerInBlackListWarningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
			Assert.True(customerInBlackListWarningPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
			Assert.True(customerInBlackListWarningPopup.btnOk.IsActive, "Кнопка ОК активна.");
			// As in the courier test, the expected text puts the surname before the name.
			string msgCustomerInBlackList = "Клиент «" + customerSurname1 + " " + customerName1 + "» находится в статусе \"высокий риск\".";
			Assert.That(customerInBlackListWarningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList), "Проверка текста сообщения");
			customerInBlackListWarningPopup.btnOk.Click();
			// Only the wait matters here. The checks that follow read deliveryEditView1 as before.
			ViewManager.WaitForNavigate<IDeliveryEditView>();
			Assert.IsTrue(deliveryEditView1.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//убираем отметку Высокий риск
			deliveryEditView1.SetDelivery_BlackList(isBlackList: false, blackListReason: null);
			deliveryEditView1.AddProducts(new[] { productItem });
			var deliveryAutomationIdDeliveryStatusNew3 = deliveryEditView1.Model.Number;
			deliveryEditView1.SaveDelivery();
			//проверяем
			deliveriesView1.OpenDelivery(deliveryAutomationIdDeliveryStatusNew3);
			// After saving, the flag must be false while the old reason is kept.
			Assert.IsFalse(deliveryEditView1.Model.Customer.InBlackList);
			Assert.AreEqual(reasontBlackList1, deliveryEditView1.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//удаляем доставку, чтобы не мешала дальнейшим тестам
			deliveryEditView1.ReturnNotPrintedOrder();
		}

		/// <summary>
		/// The flag is not set when the delivery is created. It is added after saving, its reason
		/// is changed after printing, and it is removed after delivery. A new delivery for the same
		/// customer must then open without a warning and still show the last reason.
		/// </summary>
		[Test(Description = "Редактиронивае признака и причины Высокий риск у клиента.")]
		public void DeliveryCourier_EditBlackFlag()
		{
			CafeSession.OpenCafeSession(admin);
			// Two menu items go on the first delivery. Only the second one goes on the follow-up
			// delivery.
			NomenclatureItem productItem1 = NomenclatureItems.BigTasty;
			NomenclatureItem productItem2 = NomenclatureItems.Buterbrod;
			//Причина Высокий риск
			string blackListReason1 = "Не забрали заказ";
			string blackListReason2 = "На краю дороги стоял дуб. Вероятно, в десять раз старше берез, составлявших лес, он был в десять раз толще и в два раза выше каждой березы. Это был огромный в два обхвата дуб с обломанными, давно видно, суками и с обломанной корой, заросшей старыми болячками. С огромными своими неуклюжими, несимметрично-растопыренными  корявыми руками и пальцами, он старым, сердитым и презрительным уродом стоял между улыбающимися березами. Только он один не хотел подчиняться обаянию весны и не хотел СИМВОЛОВ 500";
			//навигация к списку курьерских доставок
			var deliveriesView = ViewManager.ForceNavigateToDeliveriesListView();
			//создаем курьерскую доставку
			var deliveryEditView = deliveriesView.CreateDelivery();
			deliveryEditView.SetRandomRequiredCustomerProperties();
			deliveryEditView.FillDeliveryClientInfo(
					lastName: DeliveryClients.Pavel.Surname);
			deliveryEditView.AddProducts(new[] { productItem1, productItem2 });
			// The number and the customer name are read before saving, straight from the editor
			// model, for the reopen and for the later search.
			var deliveryAutomationIdDeliveryStatusNew = deliveryEditView.Model.Number;
			string customerName = deliveryEditView.Model.Customer.Name;
			string customerSurname = deliveryEditView.Model.Customer.Surname;
			// The delivery is saved with no flag. The checks after reopening must find it unset.
			deliveryEditView.SaveDelivery();
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			//проверяем что Клиент не в Черном списке в Новой доставке
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			// A customer who was never flagged has a null reason, not an empty string.
			Assert.IsNull(deliveryEditView.Model.Customer.BlackListReason, "Проверка что причины Высокий риск - пуста.");
			//в Новой доставке выставочляем Высокий риск с причиной
			deliveryEditView.SetDelivery_BlackList(isBlackList: true, blackListReason: blackListReason1);

			// No SaveDelivery runs between setting the flag and printing. The reopen after
			// printing is where the stored flag and reason are checked.
			deliveryEditView.PrintDelivery(ChequePrinter.Local);
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// The flag and the short reason must both be stored after printing.
			Assert.IsTrue(deliveryEditView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason1, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//редактируем причину, что бы проходила Проверка на уже пробитый чек
			deliveryEditView.SetDelivery_BlackList(isBlackList: true, blackListReason: blackListReason2);
			//переводим доставку в статус Готова
			deliveryEditView.CookedDelivery();
			// The reason is changed on a delivery whose receipt has already been printed. This
			// reopen confirms that the long text replaced the short one.
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			Assert.IsTrue(deliveryEditView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason2, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			// The same canEditView argument is used wherever a courier delivery is sent from a
			// view that was just edited in these tests.
			deliveryEditView.SendDelivery(fastPayment: true, canEditView: true);

			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			// After sending, the delivery opens in the closed-order view.
			var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason2, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			// The delivery is marked delivered, then reopened and checked again.
			deliveryOrderClosedView.DeliveredDelivery();
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason2, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//завершаем корректировку причины и признака
			deliveryOrderClosedView.SetDelivery_BlackList(isBlackList: false, blackListReason: null);
			// Right after the flag is removed in the closed-order view, the flag must be false
			// while the long reason stays.
			Assert.IsFalse(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason2, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			// The delivery is closed only after the flag has been removed. The reopen below checks
			// that the change was kept through closing.
			deliveryOrderClosedView.CloseDelivery();
			//проверяем что процесс  корректировки завершился
			deliveriesView.chkShowClosed.IsChecked = true;
			// The closed filter is ticked first so the closed delivery appears in the list.
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			Assert.IsFalse(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason2, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.ExitFromDelivery(false);

			//Редактирование курьерской доставки, после добавления клиента
			deliveriesView.btnCreateCourierDelivery.Click();
			// The search starts a new courier delivery for the same customer, whose flag is now
			// removed.
			var clientSelectPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
			clientSelectPopup.txtSearchString.Text = customerName + " " + customerSurname;
			// One hit is needed, so the selected customer is the one whose flag was just removed.
			WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 1,
					"Ожидаем, пока найдётся нужный клиент",
					nameof(DeliveryCourier_EditBlackFlag));
			clientSelectPopup.lstItems.Click(clientSelectPopup.lstItems.Items.ElementAt(0));
			clientSelectPopup.btnOk.Click();
			// The editor opens directly here. With the flag removed, no warning popup is expected.
			deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			// The new delivery still shows the long reason, even though the flag is off.
			Assert.AreEqual(blackListReason2, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//в Новой доставке добавляем товары и сохраняем
			deliveryEditView.AddProducts(new[] { productItem2 });
			var deliveryAutomationIdDeliveryStatusNew3 = deliveryEditView.Model.Number;
			// The second delivery is saved once, then reopened to check its stored values.
			deliveryEditView.SaveDelivery();
			//проверяем
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew3);
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason2, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//закрываем доставку, чтобы не мешала дальнейшим тестам
			deliveryEditView.SendDelivery(fastPayment: true, canEditView: true);
			// The second delivery is sent and then closed, so it does not stay open.
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew3);
			// The closed-order view is waited for and closed in one chain, and the list is waited
			// for after that.
			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
		}

		/// <summary>
		/// Phone match. A first customer is flagged. A second delivery with a different customer
		/// but the same phone must then raise the phone warning on Apply. Searching for the first
		/// customer must also raise the customer warning.
		/// </summary>
		[Test(Description = "Появление предупреждения при сохранении доставки - Телефон принадлежит клиенту с Высоким риском.")]
		public void DeliveryCourier_DeliveryWarningMsgOnSavingPhone()
		{
			CafeSession.OpenCafeSession(admin);
			NomenclatureItem productItem1 = NomenclatureItems.BigTasty;
			//Причина Высокий риск
			string blackListReason1 = "Не забрали заказ";
			//рандомные данные
			string name = DeliveryClients.Igor.Name + new Random().Next(10000, 99999);
			// Next(10000, 99999) gives a five-digit suffix from 10000 to 99998. The name and
			// surname each get their own draw, for example a surname ending in 12345.
			string surname = DeliveryClients.Igor.Surname + new Random().Next(10000, 99999);
			//навигация к списку курьерских доставок
			var deliveriesView = ViewManager.ForceNavigateToDeliveriesListView();
			//создаем доставку
			var deliveryEditView = deliveriesView.CreateDelivery();
			// This phone is given to the first customer and reused unchanged on the second
			// delivery. It is the one shared value meant to set off the warning.
			string randomPhone = deliveryEditView.GetRandomPhone();
			deliveryEditView.FillDeliveryClientInfo(
					firstName: name,
					lastName: surname,
					phone: randomPhone);
			// The address is random, so the second delivery shares only the phone with the first.
			deliveryEditView.SetRandomAddress(false);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew = deliveryEditView.Model.Number;
			// The first delivery is saved unflagged. The checks after reopening confirm that the
			// flag and reason start out empty.
			deliveryEditView.SaveDelivery();
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			//проверяем что Клиент не в Черном списке в Новой доставке
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			Assert.IsNull(deliveryEditView.Model.Customer.BlackListReason, "Проверка что причины Высокий риск - пуста.");
			//в Новой доставке выставочляем Высокий риск с причиной
			deliveryEditView.SetDelivery_BlackList(isBlackList: true, blackListReason: blackListReason1);
			// The flag is set, then the delivery is sent and closed, so the flagged customer is
			// already stored before the second delivery is made.
			deliveryEditView.SendDelivery(fastPayment: true, canEditView: true);
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CloseDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			//создаем еще одну доставку
			deliveryEditView = deliveriesView.CreateDelivery();
			// The second delivery gets random required customer data first. Only the phone is then
			// overwritten with the first customer's number.
			deliveryEditView.SetRandomRequiredCustomerProperties();
			deliveryEditView.FillDeliveryClientInfo(phone: randomPhone);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew2 = deliveryEditView.Model.Number;
			//нажимаем применить, проверяем сообщение
			deliveryEditView.btnApplyOpened.Click();
			// Pressing Apply on the second delivery must raise the warning before the editor
			// closes.
			var customerInBlackListWarningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
			Assert.IsTrue(customerInBlackListWarningPopup.btnCancel.IsActive, "Кнопка Отмена активна");
			Assert.IsTrue(customerInBlackListWarningPopup.btnOk.IsActive, "Кнопка ОК активна");
			// The phone message names the flagged owner of the phone, surname first, not the
			// customer typed into the second delivery.
			string msgCustomerInBlackList = "Телефон принадлежит клиенту «" + surname + " " + name + "» в статусе \"высокий риск\".";
			Assert.That(customerInBlackListWarningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList), "Проверка текста сообщения");
			// OK goes ahead with saving and returns to the list. The second delivery is then
			// reopened by its number only so that it can be returned.
			customerInBlackListWarningPopup.btnOk.Click();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew2);
			// Returning the unprinted second delivery removes it, so the later search finds only
			// the first customer.
			deliveryEditView.ReturnNotPrintedOrder();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			//Редактирование курьерской доставки, после добавления клиента
			deliveriesView.btnCreateCourierDelivery.Click();
			var clientSelectPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
			// Searching by the first customer's name and surname must find exactly that one
			// record.
			clientSelectPopup.txtSearchString.Text = name + " " + surname;
			WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 1,
					"Ожидаем, пока найдётся нужный клиент",
					nameof(DeliveryCourier_DeliveryWarningMsgOnSavingPhone));
			clientSelectPopup.lstItems.Click(clientSelectPopup.lstItems.Items.ElementAt(0));
			clientSelectPopup.btnOk.Click();
			//подтверждаем всплывающее окно Клиент в черном списке
			customerInBlackListWarningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
			Assert.True(customerInBlackListWarningPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
			Assert.True(customerInBlackListWarningPopup.btnOk.IsActive, "Кнопка ОК активна.");
			// The variable is reused for the customer warning, which uses its own sentence and not
			// the phone one.
			msgCustomerInBlackList = "Клиент «" + surname + " " + name + "» находится в статусе \"высокий риск\".";
			Assert.That(customerInBlackListWarningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList), "Проверка текста сообщения");
			customerInBlackListWarningPopup.btnOk.Click();

			deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
			Assert.IsTrue(deliveryEditView.Model.Customer.InBlackList);
			// The new delivery inherits the flag and reason of the selected customer.
			Assert.AreEqual(blackListReason1, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//убираем отметку Высокий риск
			deliveryEditView.SetDelivery_BlackList(isBlackList: false, blackListReason: null);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew3 = deliveryEditView.Model.Number;
			deliveryEditView.SaveDelivery();
			//проверяем
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew3);
			// After the flag is removed and the delivery saved, the reason must still be kept.
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason1, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//удаляем доставку, чтобы не мешала дальнейшим тестам
			deliveryEditView.ReturnNotPrintedOrder();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
		}

		/// <summary>
		/// Address match. This follows the phone test, but the second delivery has its own name and
		/// phone and reuses part of the first address. The warning must then name the first
		/// customer.
		/// </summary>
		[Test(Description = "Появление предупреждения при сохранении доставки - Адрес принадлежит клиенту с Высоким риском.")]
		public void DeliveryCourier_DeliveryWarningMsgOnSavingAddress()
		{
			CafeSession.OpenCafeSession(admin);
			NomenclatureItem productItem1 = NomenclatureItems.BigTasty;
			//Причина Высокий риск
			string blackListReason1 = "На краю дороги стоял дуб. Вероятно, в десять раз старше берез, составлявших лес, он был в десять раз толще и в два раза выше каждой березы. Это был огромный в два обхвата дуб с обломанными, давно видно, суками и с обломанной корой, заросшей старыми болячками. С огромными своими неуклюжими, несимметрично-растопыренными  корявыми руками и пальцами, он старым, сердитым и презрительным уродом стоял между улыбающимися березами. Только он один не хотел подчиняться обаянию весны и не хотел СИМВОЛОВ 500";
			//рандомные данные
			Random rnd = new Random();
			// rnd.Next(1000) gives 0 to 999, so the name could end in 0 or in 999. One Random
			// instance feeds all of these fields in turn.
			string name = DeliveryClients.Igor.Name + rnd.Next(1000);
			string surname = DeliveryClients.Igor.Surname + rnd.Next(1000);
			// Each address part gets its own random number after a fixed prefix, so the address
			// differs from run to run.
			string street = "BlackListAddress " + rnd.Next(1000);
			string building = "house: " + rnd.Next(1000);
			// Detailing and floor use Next(10), which gives 0 to 9. Entrance uses Next(90), which
			// gives 0 to 89. Housing estate is a bare number from 0 to 999.
			string detailing = "build: " + rnd.Next(10);
			string flat = "flat: " + rnd.Next(1000);
			string housingEstate = rnd.Next(1000).ToString();
			string floor = "floor: " + rnd.Next(10);
			string entrance = rnd.Next(90).ToString();

			//навигация к списку курьерских доставок
			var deliveriesView = ViewManager.ForceNavigateToDeliveriesListView();
			//создаем доставку
			var deliveryEditView = deliveriesView.CreateDelivery();
			string randomPhone = deliveryEditView.GetRandomPhone();
			deliveryEditView.FillDeliveryClientInfo(
					firstName: name,
					lastName: surname,
					phone: randomPhone);
			// All seven address parts are filled for the flagged customer.
			deliveryEditView.FillDeliveryAddressInfo(
					street: street,
					building: building,
					housingEstate: housingEstate,
					detailing: detailing,
					flat: flat,
					floor: floor,
					entrance: entrance);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew = deliveryEditView.Model.Number;
			deliveryEditView.SaveDelivery();
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			//проверяем что Клиент не в Черном списке в Новой доставке
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			Assert.IsNull(deliveryEditView.Model.Customer.BlackListReason, "Проверка что причины Высокий риск - пуста.");
			//в Новой доставке выставочляем Высокий риск с причиной
			deliveryEditView.SetDelivery_BlackList(isBlackList: true, blackListReason: blackListReason1);
			// The flag is set, then the delivery is sent and closed, so the address belongs to a
			// flagged customer before the second delivery is made.
			deliveryEditView.SendDelivery(fastPayment: true, canEditView: true);
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CloseDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			//создаем еще одну доставку
			deliveryEditView = deliveriesView.CreateDelivery();
			// The second customer gets fresh values: a name suffix from 10000 to 99998, a surname
			// suffix from 1000 to 99998 and a new phone. Only the address can match.
			string name2 = DeliveryClients.Igor.Name + new Random().Next(10000, 99999);
			string surname2 = DeliveryClients.Igor.Surname + new Random().Next(1000, 99999);
			string randomPhone2 = deliveryEditView.GetRandomPhone();
			deliveryEditView.FillDeliveryClientInfo(
					firstName: name2,
					lastName: surname2,
					phone: randomPhone2);
			// Only street, building, detailing and flat are copied. Housing estate, floor and
			// entrance are left out, yet the warning is still expected.
			deliveryEditView.FillDeliveryAddressInfo(
					street: street,
					building: building,
					detailing: detailing,
					flat: flat);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew2 = deliveryEditView.Model.Number;
			//нажимаем применить, проверяем сообщение
			deliveryEditView.btnApplyOpened.Click();
			var customerInBlackListWarningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
			Assert.IsTrue(customerInBlackListWarningPopup.btnCancel.IsActive, "Кнопка Отмена активна");
			Assert.IsTrue(customerInBlackListWarningPopup.btnOk.IsActive, "Кнопка ОК активна");
			// The expected address message names the first customer, surname first, because that
			// customer owns the flagged address.
			string msgCustomerInBlackList = "Адрес принадлежит клиенту «" + surname + " " + name + "» в статусе \"высокий риск\".";
			Assert.That(customerInBlackListWarningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList), "Проверка текста сообщения");
			customerInBlackListWarningPopup.btnOk.Click();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew2);
			// The second delivery is returned, so it does not appear in the later customer search.
			deliveryEditView.ReturnNotPrintedOrder();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			//Редактирование курьерской доставки, после добавления клиента
			deliveriesView.btnCreateCourierDelivery.Click();
			var clientSelectPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
			// The search uses the first customer's name and surname, built from the shared rnd
			// draws above.
			clientSelectPopup.txtSearchString.Text = name + " " + surname;
			WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 1,
					"Ожидаем, пока найдётся нужный клиент",
					nameof(DeliveryCourier_DeliveryWarningMsgOnSavingAddress));
			clientSelectPopup.lstItems.Click(clientSelectPopup.lstItems.Items.ElementAt(0));
			clientSelectPopup.btnOk.Click();
			//подтверждаем всплывающее окно Клиент в черном списке
			customerInBlackListWarningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
			Assert.True(customerInBlackListWarningPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
			Assert.True(customerInBlackListWarningPopup.btnOk.IsActive, "Кнопка ОК активна.");
			msgCustomerInBlackList = "Клиент «" + surname + " " + name + "» находится в статусе \"высокий риск\".";
			Assert.That(customerInBlackListWarningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList), "Проверка текста сообщения");
			customerInBlackListWarningPopup.btnOk.Click();
			// After the customer warning is confirmed, the editor opens with the first customer's
			// flag and long reason.
			deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
			Assert.IsTrue(deliveryEditView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason1, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//убираем отметку Высокий риск
			deliveryEditView.SetDelivery_BlackList(isBlackList: false, blackListReason: null);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew3 = deliveryEditView.Model.Number;
			deliveryEditView.SaveDelivery();
			//проверяем
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew3);
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			// After the flag is removed, the reason stays as stored.
			Assert.AreEqual(blackListReason1, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//удаляем доставку, чтобы не мешала дальнейшим тестам
			deliveryEditView.ReturnNotPrintedOrder();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
		}

		/// <summary>
		/// Discount card match. A first customer is flagged with a card number. A second delivery
		/// given only that card must raise the card warning on Apply.
		/// </summary>
		[Test(Description = "Появление предупреждения при сохранении доставки - Номер карты принадлежит клиенту с Высоким риском.")]
		public void DeliveryCourier_DeliveryWarningMsgOnSavingCard()
		{
			CafeSession.OpenCafeSession(admin);
			NomenclatureItem productItem1 = NomenclatureItems.BigTasty;
			//Причина Высокий риск
			string blackListReason1 = "1234567890!№;%:?(())9870146 странный текст проблемы 89098902893478 23987 9*?*(";
			//рандомные данные
			string name = DeliveryClients.Igor.Name + new Random().Next(1000, 9999);
			// The name and surname suffixes are each drawn from 1000 to 9998.
			string surname = DeliveryClients.Igor.Surname + new Random().Next(1000, 9999);
			// Next(1000000, 9999999) gives a seven-digit card number from 1000000 to 9999998. It
			// is kept as a string for the second delivery.
			string numberCard = new Random().Next(1000000, 9999999).ToString();

			//навигация к списку курьерских доставок
			var deliveriesView = ViewManager.ForceNavigateToDeliveriesListView();
			//создаем доставку
			var deliveryEditView = deliveriesView.CreateDelivery();
			string randomPhone = deliveryEditView.GetRandomPhone();
			// The card number is filled together with the customer's name and phone. It is the
			// value the second delivery reuses.
			deliveryEditView.FillDeliveryClientInfo(
					firstName: name,
					lastName: surname,
					phone: randomPhone,

					discountCard: numberCard);

			deliveryEditView.SetRandomAddress(false);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew = deliveryEditView.Model.Number;
			deliveryEditView.SaveDelivery();
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			//проверяем что Клиент не в Черном списке в Новой доставке
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			Assert.IsNull(deliveryEditView.Model.Customer.BlackListReason, "Проверка что причины Высокий риск - пуста.");
			//в Новой доставке выставочляем Высокий риск с причиной
			deliveryEditView.SetDelivery_BlackList(isBlackList: true, blackListReason: blackListReason1);
			// The flag is set, then the delivery is sent and closed, so the card belongs to a
			// flagged customer.
			deliveryEditView.SendDelivery(fastPayment: true, canEditView: true);
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew);
			var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
			Assert.IsTrue(deliveryOrderClosedView.Model.Customer.InBlackList);
			Assert.AreEqual(blackListReason1, deliveryOrderClosedView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			deliveryOrderClosedView.CloseDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			//создаем еще одну доставку
			deliveryEditView = deliveriesView.CreateDelivery();
			// The second delivery gets random customer data, with only the discount card
			// overwritten by the first customer's card.
			deliveryEditView.SetRandomRequiredCustomerProperties();
			deliveryEditView.FillDeliveryClientInfo(discountCard: numberCard);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew2 = deliveryEditView.Model.Number;
			//нажимаем применить, проверяем сообщение
			deliveryEditView.btnApplyOpened.Click();
			var customerInBlackListWarningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
			Assert.IsTrue(customerInBlackListWarningPopup.btnCancel.IsActive, "Кнопка Отмена активна");
			Assert.IsTrue(customerInBlackListWarningPopup.btnOk.IsActive, "Кнопка ОК активна");
			// The card message names the first customer, surname first.
			string msgCustomerInBlackList = "Номер карты принадлежит клиенту «" + surname + " " + name + "» в статусе \"высокий риск\".";
			Assert.That(customerInBlackListWarningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList), "Проверка текста сообщения");
			customerInBlackListWarningPopup.btnOk.Click();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew2);
			// The unprinted second delivery is returned before the search starts.
			deliveryEditView.ReturnNotPrintedOrder();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
			//Редактирование курьерской доставки, после добавления клиента
			deliveriesView.btnCreateCourierDelivery.Click();
			var clientSelectPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
			clientSelectPopup.txtSearchString.Text = name + " " + surname;
			// Exactly one search hit is needed before the first list item is clicked.
			WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 1,
					"Ожидаем, пока найдётся нужный клиент",
					nameof(DeliveryCourier_DeliveryWarningMsgOnSavingCard));
			clientSelectPopup.lstItems.Click(clientSelectPopup.lstItems.Items.ElementAt(0));
			clientSelectPopup.btnOk.Click();
			//подтверждаем всплывающее окно Клиент в черном списке
			customerInBlackListWarningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
			// The customer warning is confirmed without checking its text, which the phone and
			// address tests already cover.
			customerInBlackListWarningPopup.btnOk.Click();

			deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
			Assert.IsTrue(deliveryEditView.Model.Customer.InBlackList);
			// The new delivery must carry over the stored flag and the reason with all its
			// symbols.
			Assert.AreEqual(blackListReason1, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//убираем отметку Высокий риск
			deliveryEditView.SetDelivery_BlackList(isBlackList: false, blackListReason: null);
			deliveryEditView.AddProducts(new[] { productItem1 });
			var deliveryAutomationIdDeliveryStatusNew3 = deliveryEditView.Model.Number;
			deliveryEditView.SaveDelivery();
			//проверяем
			deliveriesView.OpenDelivery(deliveryAutomationIdDeliveryStatusNew3);
			Assert.IsFalse(deliveryEditView.Model.Customer.InBlackList);
			// After the flag is removed and the delivery saved, the reason must still match the
			// original text.
			Assert.AreEqual(blackListReason1, deliveryEditView.Model.Customer.BlackListReason, "Проверка причины Высокий риск");
			//удаляем доставку, чтобы не мешала дальнейшим тестам
			deliveryEditView.ReturnNotPrintedOrder();
			ViewManager.WaitForNavigate<IDeliveriesListView>();
		}
	}
}
