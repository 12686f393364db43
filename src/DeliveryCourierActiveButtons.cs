/*
 * NUnit UI tests that drive courier deliveries through the front end. Each test signs in as the
 * admin user and creates a delivery from the deliveries list. It then moves the delivery through
 * some of its stages: new, printed, cooked, Confirmed, OnWay, Delivered and Closed. After each
 * step it checks which buttons and fields are active and what text the pop-ups show. Between steps
 * the test reopens the delivery by its number through OpenDelivery. While a delivery is still
 * being edited it is read through the edit view. After a send that moves it on, it is read through
 * IDeliveryOrderClosedView, which has to be awaited after the reopen.
 */
namespace Brarovo.Front.Automation.Tests.Delivery
{
    using System;

    using global::Brarovo.Front.Automation.Interfaces;
    using global::Brarovo.Front.Automation.Interfaces.Data;
    using global::Brarovo.Front.Automation.Interfaces.Views;
    using global::Brarovo.Front.Automation.Tests.Framework;
    using global::Brarovo.Front.Automation.Tests.Framework.Common;
    using global::Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
    using global::Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
    using global::Brarovo.Front.Automation.Tests.Framework.Requirements;
    using global::Brarovo.Front.Automation.Tests.Framework.TestData;
    using NUnit.Framework;

    /// <summary>
    /// Holds eight tests, and each one builds its own delivery. The only field they share is the
    /// admin user. Every test starts with OpenCafeSession for that user and calls CloseDelivery on
    /// the delivery it finishes with. ViewManager, used for every navigation and wait, comes from
    /// AutotestBase.
    /// </summary>
    [TestFixture]
    public sealed class DeliveryCourierActiveButtons : AutotestBase
    {
        #region Data

        /// <summary>
        /// The account passed to OpenCafeSession at the start of every test. Because it is
        /// readonly, every test runs under the same user.
        /// </summary>
        private readonly User admin = Users.Admin;

        #endregion

        /// <summary>
        /// Takes one delivery through every stage in order. It is saved, printed and cooked, and
        /// the asserts expect status New after each of these. SendDelivery(goNext: true) then gives
        /// Confirmed, a second SendDelivery with goNext false and cookAll true gives OnWay,
        /// DeliveredDelivery gives Delivered, and CloseDelivery gives Closed. At each stop, the
        /// status and order type are asserted before the fields check for that stage.
        /// </summary>
        [Test(Description = "Проверка активности полей и кнопок в курьерской доставке.")]
        public void DeliveryCourierActiveButtonsAndFields_Simple()
        {
            CafeSession.OpenCafeSession(this.admin);
            var dish = NomenclatureItems.Salad;
            var deliveryType = OrderTypes.DeliveryCourier;
            var deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            // The keyboard box is unchecked before CreateDelivery here and in most tests. _New
            // unchecks it only after returning through the additional operations screen. _Waiting
            // and _OnWay_Delivered_Closed never set it.
            deliveriesListView.chkKeyboard.IsChecked = false;
            var deliveryView = deliveriesListView.CreateDelivery();
            // The number is taken while the new delivery is open. Each later step leaves the
            // delivery, and OpenDelivery needs this number to bring the same delivery back.
            var deliveryNumber = deliveryView.Model.Number;
            deliveryView.OpenDeliveryDataTab();
            // The status is still New at this point. The asserts expect New again after saving,
            // printing and cooking, so only the SendDelivery calls change it in this test. The
            // order-type assert is repeated after every reopen, so the type is checked at each
            // stage.
            Assert.AreEqual(expected: deliveryView.Model.Status, actual: DeliveryStatus.New, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryView.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            // The state passed matches the step just done. New comes before any product or
            // customer data, and Filled after AddProducts plus
            // SetRandomRequiredCustomerProperties. AfterSaving, AfterPrinting and AfterCooking
            // each follow the matching action and a reopen.
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.New);
            deliveryView.AddProducts(new[] { dish });
            deliveryView.SetRandomRequiredCustomerProperties();
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.Filled);
            // After SaveDelivery the delivery is reopened by number, and the same deliveryView
            // reference is read again. The asserts below rely on that reference showing the
            // reopened delivery's Model.
            deliveryView.SaveDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            Assert.AreEqual(expected: deliveryView.Model.Status, actual: DeliveryStatus.New, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryView.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterSaving);
            // PrintDelivery(1) is followed by a reopen. The status is still New afterwards, as the
            // next assert requires, and the fields check uses the AfterPrinting state.
            deliveryView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(deliveryNumber);
            Assert.AreEqual(expected: deliveryView.Model.Status, actual: DeliveryStatus.New, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryView.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterPrinting);
            deliveryView.CookedDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            Assert.AreEqual(expected: deliveryView.Model.Status, actual: DeliveryStatus.New, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryView.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterCooking);
            // This send uses goNext: true and omits cookAll. According to the asserts below, the
            // reopened delivery then shows Confirmed. _Waiting passes cookAll: false explicitly
            // and also lands in Confirmed.
            deliveryView.SendDelivery(goNext: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Once sent, the delivery is read through IDeliveryOrderClosedView, awaited here after
            // the reopen. All later calls in this test go through deliveryViewConfirmed, and
            // deliveryView is not used again.
            var deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            Assert.AreEqual(
                expected: deliveryViewConfirmed.Model.Status,
                actual: DeliveryStatus.Confirmed,
                message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryViewConfirmed.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.Confirmed);
            // Sending again from Confirmed with goNext false and cookAll true gives OnWay. Several
            // other tests reach OnWay from the edit view in a single call with goNext and cookAll
            // both true.
            deliveryViewConfirmed.SendDelivery(goNext: false, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            Assert.AreEqual(
                expected: deliveryViewConfirmed.Model.Status,
                actual: DeliveryStatus.OnWay,
                message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryViewConfirmed.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.OnWay);
            // Marks the delivery as delivered. After the reopen, Delivered is asserted and the
            // closed-view check uses that status.
            deliveryViewConfirmed.DeliveredDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            Assert.AreEqual(expected: deliveryViewConfirmed.Model.Status, actual: DeliveryStatus.Delivered, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryViewConfirmed.Model.OrderType.Name,
                actual: deliveryType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.Delivered);
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
            // The list is awaited after CloseDelivery before this box is ticked. Every test here
            // that reopens a delivery after closing it ticks chkShowClosed first.
            deliveriesListView.chkShowClosed.IsChecked = true;
            deliveriesListView.OpenDelivery(deliveryNumber);
            Assert.AreEqual(expected: deliveryViewConfirmed.Model.Status, actual: DeliveryStatus.Closed, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryViewConfirmed.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.Closed);
            // Leaves the closed delivery with false as the argument. Here the list is not awaited
            // afterwards, while _OnWay_Delivered_Closed does await it.
            deliveryViewConfirmed.ExitFromDelivery(false);
        }

        /// <summary>
        /// Starts by sending and closing a throwaway delivery whose customer name is known. It then
        /// checks the entry buttons on the additional operations screen and the list, and the state
        /// of the customer search pop-up. It creates a second delivery through New guest and
        /// triggers the empty-order and missing-field prompts. It blanks house, name and phone one
        /// at a time, restoring each before the next.
        /// </summary>
        [Test(Description = "Проверка активности полей и кнопок в курьерской доставке. Статус Пора готовить.")]
        public void DeliveryCourierActiveButtonsAndFields_New()
        {
            CafeSession.OpenCafeSession(this.admin);
            var dish = NomenclatureItems.Salad;
            var deliveryType = OrderTypes.DeliveryCourier;
            var deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;
            deliveryView.AddProducts(new[] { dish });
            deliveryView.SetRandomRequiredCustomerProperties();
            // Builds a name from a fixed first name plus a new Guid, so it is distinct on every
            // run. The same value is typed into the customer search below.
            var generateName = "Варвара " + Guid.NewGuid();
            deliveryView.FillDeliveryClientInfo(generateName);
            deliveryView.OpenDeliveryDataTab();
            // The first delivery is sent with goNext and cookAll both true, reopened and closed
            // straight away. Later on, only its customer name is used, in the search box.
            deliveryView.SendDelivery(goNext: true, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
            // On the additional operations screen, the Доставка button must be active and its text
            // must match exactly before it is clicked.
            var additionalOperationsView = this.ViewManager.ForceNavigateToAdditionalOperationsView();
            Assert.True(additionalOperationsView.btnDelivery.IsActive, "Кнопка Доставка активна.");
            Assert.AreEqual(expected: additionalOperationsView.btnDelivery.Text, actual: "Доставка");
            additionalOperationsView.btnDelivery.Click();
            // After the click, navigation to the list is forced and deliveriesListView is
            // reassigned to the returned view. The keyboard box is unchecked only from this point
            // in this test.
            deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            deliveriesListView.chkKeyboard.IsChecked = false;
            Assert.True(deliveriesListView.btnBack.IsActive, "Кнопка Назад активна.");
            Assert.True(deliveriesListView.btnCreateCourierDelivery.IsActive, "Кнопка +Доставка активна.");
            Assert.True(deliveriesListView.btnCreateSelfServiceDelivery.IsActive, "Кнопка +Самовывоз активна.");
            // Back must lead to IAdditionalOperationsView. Then Доставка and +Доставка are clicked
            // in turn, the latter through the deliveriesListView reference assigned above.
            deliveriesListView.btnBack.Click();
            var operationsView = this.ViewManager.WaitForNavigate<IAdditionalOperationsView>();
            operationsView.btnDelivery.Click();
            deliveriesListView.btnCreateCourierDelivery.Click();
            // An empty search leaves Ok and the clear button X inactive, while Cancel and New
            // guest are active. Typing generateName makes both X and Ok active.
            var customerSelectPopup = this.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            Assert.False(customerSelectPopup.btnOk.IsActive, message: "Кнопка Ок неактивна.");
            Assert.True(customerSelectPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
            Assert.True(customerSelectPopup.btnCreateNew.IsActive, "Кнопка [Новый гость] активна.");
            Assert.False(customerSelectPopup.btnClearSearchString.IsActive, message: "Кнопка X неактивна.");
            customerSelectPopup.txtSearchString.Text = generateName;
            Assert.True(customerSelectPopup.btnClearSearchString.IsActive, "Кнопка X активна.");
            Assert.True(customerSelectPopup.btnOk.IsActive, "Кнопка Ок активна.");
            // After Cancel the list is clicked again, and this attempt chooses New guest. Each hop
            // is chained through WaitForNavigate, ending in a fresh IDeliveryEditView.
            customerSelectPopup.btnCancel.Click();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>().btnCreateCourierDelivery.Click();
            this.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().btnCreateNew.Click();
            deliveryView = this.ViewManager.WaitForNavigate<IDeliveryEditView>();
            // deliveryNumber now names this second delivery, so every OpenDelivery below reopens
            // it rather than the delivery closed earlier.
            deliveryNumber = deliveryView.Model.Number;
            Assert.AreEqual(expected: deliveryView.Model.Status, actual: DeliveryStatus.New, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryView.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            // The state stays New both before and after the customer properties are set, because
            // the order is still empty. In this test Filled is expected only once a product has
            // been added as well.
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.New);
            deliveryView.SetRandomRequiredCustomerProperties();
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.New);
            deliveryView.OpenDeliveryDataTab();
            // Applying from the data tab with an empty order brings up a prompt with OK and Cancel
            // both active. The prompt asks whether to go to the order screen. OK is clicked.
            deliveryView.btnApply.Click();
            var messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnCancel.IsActive, message: "Кнопка Отмена активна");
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Заказ доставки пуст, необходимо заполнить заказ. Перейти на экран заказа?"),
                message: "Проверка сообщения - Заказ доставки пуст, необходимо заполнить заказ. Перейти на экран заказа?");
            messagePopup.btnOK.Click();
            // This Apply comes through btnApplyOpened. With the order still empty it gives only
            // the short empty-order text, without the question.
            deliveryView.btnApplyOpened.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Заказ доставки пуст, необходимо заполнить заказ."),
                message: "Проверка сообщения - Заказ доставки пуст, необходимо заполнить заказ.");
            messagePopup.btnOK.Click();
            // Once the dish is added, with customer data already set, the fields check expects
            // Filled. Blanking a single required field afterwards must bring it back to New.
            deliveryView.AddProducts(new[] { dish });
            deliveryView.OpenDeliveryDataTab();
            Assert.AreEqual(expected: deliveryView.Model.Status, actual: DeliveryStatus.New, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryView.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.Filled);
            deliveryView.OpenDeliveryDataTab();
            // Required fields are blanked one at a time: house here, then customer name once house
            // is back to "34", then phone. Each round checks the state on the data tab and a
            // prompt from each tab.
            deliveryView.txtHouse.Text = "";
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.New);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.btnApply.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            // A missing required field gives the short message on the data tab. The checks from the
            // order tab expect the longer form, which asks to go to the delivery screen.
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки."),
                message: "Проверка текста сообщения - Не заполнены обязательные поля доставки.");
            messagePopup.btnOK.Click();
            deliveryView.OpenDeliveryOrderTab();
            deliveryView.btnApplyOpened.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения - Не заполнены обязательные поля доставки. Перейти на экран доставки?");
            messagePopup.btnOK.Click();
            // After OK on the order-tab prompt, the data-tab fields are edited straight away with
            // no OpenDeliveryDataTab call. After the Cancel further down, the test opens the data
            // tab itself before editing.
            deliveryView.txtHouse.Text = "34";
            deliveryView.txtCustomerName.Text = "";
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.New);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.btnApply.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки."),
                message: "Проверка текста сообщения - Не заполнены обязательные поля доставки.");
            messagePopup.btnOK.Click();
            deliveryView.OpenDeliveryOrderTab();
            deliveryView.btnApplyOpened.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения- Не заполнены обязательные поля доставки. Перейти на экран доставки?");
            // This is the only prompt in this test dismissed with Cancel. The data tab is then
            // opened explicitly before the name is restored.
            messagePopup.btnCancel.Click();
            deliveryView.OpenDeliveryDataTab();
            // A new Guid-suffixed name restores the blanked customer name before the phone is
            // cleared. That leaves the phone as the only missing field in the next check.
            deliveryView.FillDeliveryClientInfo("Мария" + Guid.NewGuid());
            deliveryView.txtCustomerPhone.Text = "";
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.New);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.btnApply.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            // A blank phone gives a phone-format message on the data tab instead of the
            // missing-fields text. The expected text has a CRLF between the sentence and the
            // example, so the match depends on that exact break. The order tab still reports
            // missing required fields.
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Введите телефон в правильном формате\r\n(например: 89991112233)."),
                message: "Проверка текста сообщения-Введите телефон в правильном формате (например: 89991112233)");
            messagePopup.btnOK.Click();
            deliveryView.OpenDeliveryOrderTab();
            deliveryView.btnApplyOpened.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения-Не заполнены обязательные поля доставки. Перейти на экран доставки?");
            messagePopup.btnOK.Click();
            // Restoring the phone with a generated number completes the required data, so the
            // check expects Filled and the delivery can be saved.
            deliveryView.txtCustomerPhone.Text = deliveryView.GetRandomPhone();
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.Filled);
            deliveryView.SaveDelivery();
            // Finishes the second delivery. It is reopened, sent with goNext and cookAll both
            // true, reopened again and closed, and the return to the list is awaited.
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.SendDelivery(goNext: true, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Prints the delivery once and checks the AfterPrinting state. It blanks the customer
        /// name, then the house, checking the fifteen edit-view flags and the prompts from both
        /// tabs each time. It then saves, cancels with the save prompt answering Yes, calls
        /// ReturnPrintedOrder, adds the dish again, sends to OnWay and closes.
        /// </summary>
        [Test(Description = "Проверка активности полей и кнопок в курьерской доставке. Статус Готовится")]
        public void DeliveryCourierActiveButtonsAndFields_Print()
        {
            CafeSession.OpenCafeSession(this.admin);
            var dish = NomenclatureItems.Salad;
            var deliveryType = OrderTypes.DeliveryCourier;
            var deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            deliveriesListView.chkKeyboard.IsChecked = false;
            var deliveryView = deliveriesListView.CreateDelivery();
            deliveryView.AddProducts(new[] { dish });
            deliveryView.SetRandomRequiredCustomerProperties();
            var deliveryNumber = deliveryView.Model.Number;
            // Printed before any reopen. After the reopen the status assert still expects New, and
            // the fields check uses AfterPrinting.
            deliveryView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.OpenDeliveryDataTab();
            Assert.AreEqual(expected: deliveryView.Model.Status, actual: DeliveryStatus.New, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryView.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterPrinting);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";
            // With a required field blank the flags read false, true, null, false, false, false,
            // false, true, true, true, true, false, false, true, true. Once the house is restored
            // below, positions 1, 4, 5, 12 and 13 turn true and the rest stay as they are.
            deliveryView.DeliveryEditCheckButtons(
                false, true, null, false, false, false, false, true, true, true, true, false, false, true, true);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.btnApply.Click();
            var messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки."),
                message: "Проверка текста сообщения -Не заполнены обязательные поля доставки");
            messagePopup.btnOK.Click();
            deliveryView.OpenDeliveryOrderTab();
            deliveryView.btnApplyOpened.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения-Не заполнены обязательные поля доставки. Перейти на экран доставки?");
            messagePopup.btnOK.Click();
            // The name is restored with a fresh unique value before the house is blanked. The
            // second round of prompts therefore comes from the house field alone.
            deliveryView.FillDeliveryClientInfo("Мария" + Guid.NewGuid());
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtHouse.Text = "";
            deliveryView.DeliveryEditCheckButtons(
                false, true, null, false, false, false, false, true, true, true, true, false, false, true, true);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.btnApply.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки."),
                message: "Проверка текста сообщения -Не заполнены обязательные поля доставки");
            messagePopup.btnOK.Click();
            deliveryView.OpenDeliveryOrderTab();
            deliveryView.btnApplyOpened.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения-Не заполнены обязательные поля доставки. Перейти на экран доставки?");
            messagePopup.btnOK.Click();
            deliveryView.txtHouse.Text = "34";
            deliveryView.DeliveryEditCheckButtons(
                true, true, null, true, true, false, false, true, true, true, true, true, true, true, true);
            // After saving and reopening, a new name leaves the flags as in the filled case. This
            // edit is not saved, and the Cancel that follows brings up the save prompt.
            deliveryView.SaveDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.FillDeliveryClientInfo("Мария" + Guid.NewGuid());
            deliveryView.DeliveryEditCheckButtons(
                true, true, null, true, true, false, false, true, true, true, true, true, true, true, true);
            deliveryView.OpenDeliveryDataTab();
            // Cancel with unsaved changes asks whether to save before leaving. Yes, No and Cancel
            // are all active, and Yes is chosen before the delivery is reopened.
            deliveryView.btnCancel.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnYes.IsActive, message: "Кнопка Да активна");
            Assert.IsTrue(messagePopup.btnNo.IsActive, message: "Кнопка Нет активна");
            Assert.IsTrue(messagePopup.btnCancel.IsActive, message: "Кнопка Отмена активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Сохранить изменения перед выходом?"),
                message: "Проверка текста сообщения-Сохранить изменения перед выходом?");
            messagePopup.btnYes.Click();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Compared with the filled printed flags, after ReturnPrintedOrder position 3 goes
            // from null to false and 4 from true to null. Positions 5, 13 and 14 turn false.
            // Adding the dish again sets 3, 5, 13 and 14 back to true, and 4 stays null.
            deliveryView.ReturnPrintedOrder(false);
            deliveryView.DeliveryEditCheckButtons(
                true, true, false, null, false, false, false, true, true, true, true, true, false, false, true);
            deliveryView.AddProducts(new[] { dish });
            deliveryView.DeliveryEditCheckButtons(
                true, true, true, null, true, false, false, true, true, true, true, true, true, true, true);
            // With goNext and cookAll both true, the closed view is checked for OnWay straight
            // after the reopen. No Confirmed stop is asserted along the way.
            deliveryView.SendDelivery(goNext: true, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.OnWay);
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowClosed.IsChecked = true;
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.Closed);
            deliveryViewConfirmed.ExitFromDelivery(false);
        }

        /// <summary>
        /// Follows the same steps as _Print, but the delivery is both printed and cooked before the
        /// checks, so the starting state is AfterCooking.
        /// </summary>
        [Test(Description = "Проверка активности полей и кнопок в курьерской доставке. Статус Приготовлено")]
        public void DeliveryCourierActiveButtonsAndFields_CookingComplete()
        {
            CafeSession.OpenCafeSession(this.admin);
            var dish = NomenclatureItems.Salad;
            var deliveryType = OrderTypes.DeliveryCourier;
            var deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            deliveriesListView.chkKeyboard.IsChecked = false;
            var deliveryView = deliveriesListView.CreateDelivery();
            deliveryView.AddProducts(new[] { dish });
            deliveryView.SetRandomRequiredCustomerProperties();
            var deliveryNumber = deliveryView.Model.Number;
            deliveryView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(deliveryNumber);
            // CookedDelivery comes after PrintDelivery and a reopen, the same order as in _Simple.
            // The status assert below still expects New.
            deliveryView.CookedDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.OpenDeliveryDataTab();
            Assert.AreEqual(expected: deliveryView.Model.Status, actual: DeliveryStatus.New, message: "Проверка статуса доставки");
            Assert.AreEqual(
                expected: deliveryType.Name,
                actual: deliveryView.Model.OrderType.Name,
                message: "Проверка: тип заказ = доставка курьером.");
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterCooking);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";
            // These blank-field flags are the same as in _Print, so cooking does not change them
            // while a required field is missing.
            deliveryView.DeliveryEditCheckButtons(
                false, true, null, false, false, false, false, true, true, true, true, false, false, true, true);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.btnApply.Click();
            var messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки."),
                message: "Проверка текста сообщения -Не заполнены обязательные поля доставки");
            messagePopup.btnOK.Click();
            deliveryView.OpenDeliveryOrderTab();
            deliveryView.btnApplyOpened.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения-Не заполнены обязательные поля доставки. Перейти на экран доставки?");
            messagePopup.btnOK.Click();
            deliveryView.FillDeliveryClientInfo("Мария" + Guid.NewGuid());
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtHouse.Text = "";
            deliveryView.DeliveryEditCheckButtons(
                false, true, null, false, false, false, false, true, true, true, true, false, false, true, true);

            deliveryView.OpenDeliveryDataTab();
            deliveryView.btnApply.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки."),
                message: "Проверка текста сообщения -Не заполнены обязательные поля доставки");
            messagePopup.btnOK.Click();
            deliveryView.OpenDeliveryOrderTab();
            deliveryView.btnApplyOpened.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения-Не заполнены обязательные поля доставки. Перейти на экран доставки?");
            messagePopup.btnOK.Click();
            deliveryView.txtHouse.Text = "34";
            // After cooking, the fourth flag stays false even with every required field filled.
            // That is the one difference from the printed case in
            // DeliveryCourierActiveButtonsAndFields_Print.
            deliveryView.DeliveryEditCheckButtons(
                true, true, null, false, true, false, false, true, true, true, true, true, true, true, true);
            // The delivery is saved with house and name filled. After the reopen and a new name,
            // the fourth flag is still false.
            deliveryView.SaveDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.FillDeliveryClientInfo("Мария" + Guid.NewGuid());
            deliveryView.DeliveryEditCheckButtons(
                true, true, null, false, true, false, false, true, true, true, true, true, true, true, true);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.btnCancel.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnYes.IsActive, message: "Кнопка Да активна");
            Assert.IsTrue(messagePopup.btnNo.IsActive, message: "Кнопка Нет активна");
            Assert.IsTrue(messagePopup.btnCancel.IsActive, message: "Кнопка Отмена активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Сохранить изменения перед выходом?"),
                message: "Проверка текста сообщения-Сохранить изменения перед выходом?");
            messagePopup.btnYes.Click();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // After ReturnPrintedOrder and after adding the dish, the flags match those at the
            // same steps in _Print, even though this delivery had also been cooked.
            deliveryView.ReturnPrintedOrder(false);
            deliveryView.DeliveryEditCheckButtons(
                true, true, false, null, false, false, false, true, true, true, true, true, false, false, true);
            deliveryView.AddProducts(new[] { dish });
            deliveryView.DeliveryEditCheckButtons(
                true, true, true, null, true, false, false, true, true, true, true, true, true, true, true);
            deliveryView.SendDelivery(goNext: true, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            // Same check as in _Print, written with the named argument currentStatus.
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(currentStatus: DeliveryStatus.OnWay);
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowClosed.IsChecked = true;
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.Closed);
            deliveryViewConfirmed.ExitFromDelivery(false);
        }

        /// <summary>
        /// The send uses cookAll false, so the delivery lands in Confirmed and is edited through
        /// the closed view's eighteen flags. The name and then the house are blanked, with prompts
        /// from the data tab's btnApply and the order tab's btnApplyClosed. The house is restored,
        /// and the delivery is sent on to OnWay and closed.
        /// </summary>
        [Test(Description = "Проверка активности полей и кнопок в курьерской доставке.")]
        public void DeliveryCourierActiveButtonsAndFields_Waiting()
        {
            CafeSession.OpenCafeSession(this.admin);
            var dish = NomenclatureItems.Salad;
            var deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;
            deliveryView.AddProducts(new[] { dish });
            deliveryView.SetRandomRequiredCustomerProperties();
            // goNext true with cookAll false gives Confirmed, as DelCheckActiveFieldsClosed
            // expects below. cookAll true gives OnWay elsewhere.
            deliveryView.SendDelivery(goNext: true, cookAll: false);
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.Confirmed);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            deliveryViewConfirmed.txtCustomerName.Text = "Иван Петрович";
            // Filled and blank flag sets in Confirmed differ only at positions 1, 4 and 14. Those
            // are true with all required fields set and false with one blank.
            deliveryViewConfirmed.DeliveryClosedCheckButtons(
                true, false, false, true, false, null, false, null, true, true, true, true, false, true, true, true, true, true);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            deliveryViewConfirmed.txtCustomerName.Text = "";
            deliveryViewConfirmed.DeliveryClosedCheckButtons(
                false, false, false, false, false, null, false, null, true, true, true, true, false, false, true, true, true, true);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            deliveryViewConfirmed.btnApply.Click();
            var messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки."),
                message: "Проверка текста сообщения");
            messagePopup.btnOK.Click();
            deliveryViewConfirmed.OpenDeliveryOrderTab();
            deliveryViewConfirmed.btnApplyClosed.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения");
            messagePopup.btnOK.Click();
            // The name is refilled with an interpolated Guid value before the house is blanked, so
            // the next prompts come from the house alone.
            deliveryViewConfirmed.txtCustomerName.Text = $"Фая {Guid.NewGuid()}";
            deliveryViewConfirmed.DeliveryClosedCheckButtons(
                true, false, false, true, false, null, false, null, true, true, true, true, false, true, true, true, true, true);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            deliveryViewConfirmed.txtHouse.Text = "";
            deliveryViewConfirmed.DeliveryClosedCheckButtons(
                false, false, false, false, false, null, false, null, true, true, true, true, false, false, true, true, true, true);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            deliveryViewConfirmed.btnApply.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки."),
                message: "Проверка текста сообщения");
            messagePopup.btnOK.Click();
            deliveryViewConfirmed.OpenDeliveryOrderTab();
            deliveryViewConfirmed.btnApplyClosed.Click();
            messagePopup = this.ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.IsTrue(messagePopup.btnOK.IsActive, message: "Кнопка ОК активна");
            Assert.That(
                actual: messagePopup.Model.Message.ToString(),
                expression: Does.Contain("Не заполнены обязательные поля доставки. Перейти на экран доставки?"),
                message: "Проверка текста сообщения");
            // This prompt is dismissed with Cancel. With the house still blank, the cash memo
            // button must stay active.
            messagePopup.btnCancel.Click();
            Assert.IsTrue(deliveryViewConfirmed.btnPrintCashMemo.IsActive, message: "Проверка активности кнопки Товарный чек");
            deliveryViewConfirmed.OpenDeliveryDataTab();
            deliveryViewConfirmed.txtHouse.Text = "155";
            deliveryViewConfirmed.DeliveryClosedCheckButtons(
                true, false, false, true, false, null, false, null, true, true, true, true, false, true, true, true, true, true);
            // Sending again from Confirmed with goNext false and cookAll true gives OnWay. Here
            // deliveryViewConfirmed is reassigned through WaitForNavigate after the reopen, while
            // _Simple keeps its earlier reference.
            deliveryViewConfirmed.SendDelivery(goNext: false, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(currentStatus: DeliveryStatus.OnWay);
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Edits only the comment at OnWay, Delivered and Closed. After each edit it applies,
        /// reopens and reads the text back, so each stage is shown to keep comment edits.
        /// </summary>
        [Test(Description = "Проверка активности полей и кнопок в курьерской доставке. Статусы В пути И Доставлен,Закрыт.")]
        public void DeliveryCourierActiveButtonsAndFields_OnWay_Delivered_Closed()
        {
            CafeSession.OpenCafeSession(this.admin);
            var dish = NomenclatureItems.Salad;
            var deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;
            deliveryView.AddProducts(new[] { dish });
            deliveryView.SetRandomRequiredCustomerProperties();
            deliveryView.SendDelivery(goNext: true, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.OnWay);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            // With the filled data the flag sets move by status. OnWay differs from Confirmed at 4
            // (false), 5 (true) and 7 (true). Delivered sets 5 to null and 6 to true. Closed sets
            // 5 to false, 6 and 7 to null and 8 to true. Positions 1, 9 to 12 and 14 to 18 stay
            // true, and 2, 3 and 13 stay false.
            deliveryViewConfirmed.txtComments.Text = "Комментарий";
            deliveryViewConfirmed.DeliveryClosedCheckButtons(
                true, false, false, false, true, null, true, null, true, true, true, true, false, true, true, true, true, true);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            // Apply from the data tab saves the comment with no pop-up awaited. The reopen and
            // read-back confirm it was kept.
            deliveryViewConfirmed.btnApply.Click();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            Assert.AreEqual(
                expected: deliveryViewConfirmed.txtComments.Text,
                actual: "Комментарий",
                message: "Проверка текста комментария");
            deliveryViewConfirmed.DeliveredDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(currentStatus: DeliveryStatus.Delivered);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            deliveryViewConfirmed.txtComments.Text = "Отредактированный комментарий";
            deliveryViewConfirmed.DeliveryClosedCheckButtons(
                true, false, false, false, null, true, true, null, true, true, true, true, false, true, true, true, true, true);
            // At Delivered, the edit is applied from the order tab through btnApplyClosed, and the
            // read-back shows it was saved.
            deliveryViewConfirmed.OpenDeliveryOrderTab();
            deliveryViewConfirmed.btnApplyClosed.Click();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            Assert.AreEqual(
                expected: deliveryViewConfirmed.txtComments.Text,
                actual: "Отредактированный комментарий",
                message: "Проверка текста комментария");
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowClosed.IsChecked = true;
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(currentStatus: DeliveryStatus.Closed);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            // Even after Closed the comment can still be changed and saved, as the read-back
            // assert below requires.
            deliveryViewConfirmed.txtComments.Text = "Комментарий. Доставка закрыта";
            deliveryViewConfirmed.DeliveryClosedCheckButtons(
                true, false, false, false, false, null, null, true, true, true, true, true, false, true, true, true, true, true);

            deliveryViewConfirmed.OpenDeliveryOrderTab();
            deliveryViewConfirmed.btnApplyClosed.Click();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryViewConfirmed.OpenDeliveryDataTab();
            Assert.AreEqual(
                expected: deliveryViewConfirmed.txtComments.Text,
                actual: "Комментарий. Доставка закрыта",
                message: "Проверка текста комментария");
            // Leaves the closed delivery and waits for the list, ending the test on the list view.
            deliveryViewConfirmed.ExitFromDelivery(false);
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Prints a delivery, adds a second dish, prints again and sends it. After each print and
        /// reopen, the state expected is AfterPrinting.
        /// </summary>
        [Test(Description = "Проверка активности полей и кнопок в курьерской доставке. Отправить в готовку и добавить новое блюдо")]
        public void DeliveryCourierActiveButtonsAndFields_Print_AddDish()
        {
            CafeSession.OpenCafeSession(this.admin);
            var dish = NomenclatureItems.Salad;
            var secondDish = NomenclatureItems.Borscht;
            var deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            deliveriesListView.chkKeyboard.IsChecked = false;
            var deliveryView = deliveriesListView.CreateDelivery();
            deliveryView.AddProducts(new[] { dish });
            deliveryView.SetRandomRequiredCustomerProperties();
            var deliveryNumber = deliveryView.Model.Number;
            deliveryView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterPrinting);
            deliveryView.AddProducts(new[] { secondDish });
            // With a second dish added after printing, the flags match those after
            // ReturnPrintedOrder plus an added dish in _Print.
            deliveryView.DeliveryEditCheckButtons(
                true, true, true, null, true, false, false, true, true, true, true, true, true, true, true);
            // The second print brings the delivery back to the AfterPrinting state before it is
            // sent to OnWay and closed.
            deliveryView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterPrinting);
            deliveryView.SendDelivery(goNext: true, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.OnWay);
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Like _Print_AddDish, except that the delivery is also cooked before the second dish is
        /// added.
        /// </summary>
        [Test(Description = "Проверка активности полей и кнопок в курьерской доставке. Отправить в готовку, отметить приготовленным и добавить новое блюдо")]
        public void DeliveryCourierActiveButtonsAndFields_CookingComplete_AddDish()
        {
            CafeSession.OpenCafeSession(this.admin);
            var dish = NomenclatureItems.Salad;
            var secondDish = NomenclatureItems.Borscht;
            var deliveriesListView = this.ViewManager.ForceNavigateToDeliveriesListView();
            deliveriesListView.chkKeyboard.IsChecked = false;
            var deliveryView = deliveriesListView.CreateDelivery();
            deliveryView.AddProducts(new[] { dish });
            deliveryView.SetRandomRequiredCustomerProperties();
            var deliveryNumber = deliveryView.Model.Number;
            deliveryView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.CookedDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterCooking);
            // Adding a dish to a cooked delivery gives the same flags as adding one to a printed
            // delivery.
            deliveryView.AddProducts(new[] { secondDish });
            deliveryView.DeliveryEditCheckButtons(
                true, true, true, null, true, false, false, true, true, true, true, true, true, true, true);
            deliveryView.PrintDelivery(1);
            deliveriesListView.OpenDelivery(deliveryNumber);
            // After the new dish is printed the state expected is AfterPrinting, not AfterCooking,
            // so the added dish moves the delivery back a stage.
            deliveryView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.AfterPrinting);
            deliveryView.SendDelivery(goNext: true, cookAll: true);
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryViewConfirmed = this.ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryViewConfirmed.DelCheckActiveFieldsClosed(DeliveryStatus.OnWay);
            deliveryViewConfirmed.CloseDelivery();
            this.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }
    }
}
