/*
 * NUnit UI tests that drive the delivery screens end to end. Every test opens a café session as
 * the admin user, goes to the deliveries list and creates a delivery through extension helpers. It
 * then edits, saves, sends, closes or abandons that delivery and asserts on the view models. The
 * delivery number is read from the edit view's model soon after creation and ties the steps
 * together, because the list is re-entered many times and deliveries are reopened by that number.
 * Popups are reached through ViewManager.WaitForNavigate, so a click that opens one is followed by
 * the matching wait before its controls are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// Тесты на создание доставки
    /// </summary>
    [TestFixture]
    public sealed class DeliveryCreateTests : AutotestBase
    {
        /// <summary>
        /// Shared by every test as the session owner, the selected courier and the user who records
        /// the prepayment.
        /// </summary>
        private readonly User admin = Users.Admin;

        /// <summary>
        /// Проверка на валидацию телефона
        /// </summary>
        [Test(Description = "Работы c полем Телефон")]
        public void DeliveryCustomerPhoneTest()
        {
            // Each test starts by opening a café session as admin before any navigation, since the
            // delivery views are entered only after this call.
            CafeSession.OpenCafeSession(admin);
            // данные
            var item = NomenclatureItems.Salad;
            // Every test creates a delivery with these same two nomenclature items, apart from
            // SimpleCourierDelivery and DeliveryVirtualKeyboard.
            var secondItem = NomenclatureItems.Buterbrod;
            // The order type is passed to CloseDeliveryFast at the end, so it must match the kind
            // of delivery being created here.
            var orderType = OrderTypes.DeliveryCourier;
            // Неправильные телефоны
            const string invalidPhone1 = "1234567890";
            // The five constants are digit strings of 10, 11, 12, 13 and 14 characters, one length
            // apart.
            const string invalidPhone2 = "12345678901";
            const string invalidPhone3 = "123456789012";
            const string invalidPhone4 = "1234567890123";
            // Only this last value goes through CheckInvalidPhoneNumber, where the validation
            // message is asserted. The first four are handed to AddPhone and nothing about them is
            // checked in this method.
            const string invalidPhone5 = "12345678901234";
            //Заход в список доставки
            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            //Создание новой доставки
            var deliveryEdit = deliveryListView.CreateDelivery(items: new List<NomenclatureItem> { item, secondItem });
            //Заполнение информацией о клиенте
            deliveryEdit.SetRandomRequiredCustomerProperties();
            // The number is captured right after the customer is filled, because later steps find
            // the delivery in the list by this value rather than by keeping the view.
            var deliveryNumber = deliveryEdit.Model.Number;
            //Выбор доставщика
            deliveryEdit.SelectCourier(admin);
            //Внесение аванса для доставки
            deliveryEdit.AddDeliveryPrepayment(admin);
            // AddPhone is called four times in a row on the same edit view, which stays on screen
            // between the calls.
            deliveryEdit.AddPhone(invalidPhone1);
            deliveryEdit.AddPhone(invalidPhone2);
            deliveryEdit.AddPhone(invalidPhone3);
            deliveryEdit.AddPhone(invalidPhone4);
            // The helper leaves the UI back on the edit view, which the btnApply click on the next
            // line needs.
            CheckInvalidPhoneNumber(deliveryEdit, invalidPhone5);
            // Applying the edits returns the UI to the list before the forced navigation below.
            deliveryEdit.btnApply.Click();
            //Заход в список доставки
            ViewManager.ForceNavigateToDeliveriesListView();
            //Закрытие доставки
            deliveryListView.CloseDeliveryFast(deliveryNumber, orderType);
            // Final check that the delivery closed above no longer shows up among the open
            // deliveries.
            deliveryListView.CheckDeliveryIsNotOpened(deliveryNumber);
        }


        /// <summary>
        /// Проверка добавления существующего гостя в доставку
        /// </summary>
        [Test(Description = "Добавление гостя из braratroOffice в доставку")]
        public void DeliveryAddCustomerFromOfficeTest()
        {
            CafeSession.OpenCafeSession(admin);
            // данные
            var deliveryClient = DeliveryClients.PetrSergeevich;
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;
            var orderType = OrderTypes.DeliveryCourier;
            //Заход в список доставки
            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            //Создание новой доставки
            var deliveryEdit = deliveryListView.CreateDelivery(deliveryClient.Name, items: new List<NomenclatureItem> { item, secondItem });
            // Read before SaveDelivery, because OpenDelivery needs this number to find the saved
            // delivery in the list again.
            var deliveryNumber = deliveryEdit.Model.Number;
            //Сохранение доставки
            deliveryEdit.SaveDelivery();
            // The deliveryEdit reference from creation is used again after reopening, so this test
            // relies on it still addressing the reopened edit view.
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEdit.SelectCourier(admin);
            //Внесение аванса для доставки
            deliveryEdit.AddDeliveryPrepayment(admin);
            
            // Forced navigation leaves the edit view without an explicit save before the quick
            // close by number.
            ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.CloseDeliveryFast(deliveryNumber, orderType);
            deliveryListView.CheckDeliveryIsNotOpened(deliveryNumber);
        }



        /// <summary>
        /// Проверка на работу с полем Guests
        /// </summary>
        [Test(Description = "Добавление нового гостя в доставку")]
        public void DeliveryAddNewGuestTest()
        {
            CafeSession.OpenCafeSession(admin);
            //Данные
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;
            var orderType = OrderTypes.DeliveryCourier;
            //Заход в список доставки
            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            //Создание новой доставки
            var deliveryEdit = deliveryListView.CreateDelivery(null, items: new List<NomenclatureItem> { item, secondItem });
            // A null customer name makes CreateDelivery start without a chosen client, so the
            // required customer fields are filled with random values here.
            deliveryEdit.SetRandomRequiredCustomerProperties();//Заполнение данных о клиенте
            //Сохранение данных формы
            var deliveryNumber = deliveryEdit.Model.Number;
            //Сохранение доставки
            deliveryEdit.SaveDelivery();
            // The delivery is saved and reopened before courier, guest and prepayment are set, so
            // those steps run on a delivery that already exists.
            deliveryListView.OpenDelivery(deliveryNumber);
            // The courier is selected before guests are added through the discount popup, and the
            // prepayment comes last.
            deliveryEdit.SelectCourier(admin);
            //Внесение данных о гостях
            deliveryEdit.AddGuestByDiscountPopup();
            //Внесение аванса для доставки
            deliveryEdit.AddDeliveryPrepayment(admin);
            ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.CloseDeliveryFast(deliveryNumber, orderType);
            deliveryListView.CheckDeliveryIsNotOpened(deliveryNumber);
        }

        /// <summary>
        /// Проверка работы со строками со спецсимволами в данных клиента и адреса доставки
        /// </summary>
        [Test(Description = "Создание доставки, тестирование строк")]
        public void DeliveryCreateAndSearchTestStringTest()
        {
            CafeSession.OpenCafeSession(admin);
            // данные
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;
            var orderType = OrderTypes.DeliveryCourier;
            // Random.Next(1000) gives 0 to 999, so the name is for example "TestName $ 417". The
            // name carries no symbol and stays the same in every loop pass.
            var guestName = "TestName $ " + new Random().Next(1000);
            // One loop pass runs per entry; if the collection is empty, the loop body is skipped
            // and the test goes straight to closing the delivery.
            var symbols = TestData.Symbols;
            //Заход в список доставки
            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            //Создание новой доставки
            var deliveryEdit = deliveryListView.CreateDelivery(null, items: new List<NomenclatureItem> { item, secondItem });
            deliveryEdit.SetRandomRequiredCustomerProperties();
            var deliveryNumber = deliveryEdit.Model.Number;
            // The phone text is read from the edit view after the random customer properties have
            // been set.
            var phone = deliveryEdit.txtCustomerPhone.Text;
            // Spaces and dashes are stripped, so a display such as "+7 999 123-45-67" becomes
            // "+79991234567" for use in the guest search string.
            phone = phone.Replace(" ", "").Replace("-", "");
            deliveryEdit.SelectCourier(admin);
            deliveryEdit.AddDeliveryPrepayment(admin);
            // Each pass must end back on this delivery's edit view, because the next pass starts
            // by opening its data tab again.
            foreach (var symbol in symbols)
            {
                deliveryEdit.OpenDeliveryDataTab();
                // Surname, card and additional info get the current symbol appended, while the
                // phone argument is null.
                deliveryEdit.FillDeliveryClientInfo(guestName, "TestSurname " + symbol, null, "TestCard " + symbol, "TestAdditional " + symbol);
                // Every address field except the first gets the current symbol appended, so each
                // pass saves a different address.
                deliveryEdit.FillDeliveryAddressInfo(null, "house " + symbol, "5 " + symbol, "1 " + symbol, "4 " + symbol, "34 " + symbol, "123 " + symbol, "defaultComment " + symbol);
                // Applying saves the entered data before the guest search runs against it.
                deliveryEdit.btnApply.Click();
                // Поиск гостя в списке гостей
                ViewManager.ForceNavigateToAdditionalOperationsView().FindGuestByGuestsList(guestName, symbol + " " + phone);
                // The guest search popup is closed with Cancel, so nothing is chosen from it.
                ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().btnCancel.Click();
                // Возврат в доставку
                ViewManager.ForceNavigateToAdditionalOperationsView().btnDelivery.Click();
                // The row is clicked by matching its Number, which reopens the same delivery for
                // the next symbol.
                ViewManager.WaitForNavigate<IDeliveriesListView>().lstDeliveries.Click(p => p.Number == deliveryNumber);
            }
            // After the loop the delivery is closed quickly and checked to be gone from the open
            // list, as in the other tests.
            ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.CloseDeliveryFast(deliveryNumber, orderType);
            deliveryListView.CheckDeliveryIsNotOpened(deliveryNumber);
        }

        /// <summary>
        /// Проверка, что доставка на клиента с двумя адресами на одной улице не сохраняется при выходе без сохранения.
        /// </summary>
        [Test(Description = "Создание доставки на клиента с двумя адресами на одной улице без сохранения")]
        public void DeliveryTwoAddressesOnTheSameStreetWithoutSaveTest()
        {
            CafeSession.OpenCafeSession(admin);

            // данные
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;

            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveryListView.CreateDelivery(null, items: new List<NomenclatureItem> { item, secondItem });

            deliveryEditView.SetRandomRequiredCustomerProperties();

            var deliveryNumber = deliveryEditView.Model.Number;
            //Сохранение данных формы, для проверки
            var customer = deliveryEditView.Model.Delivery.Customer;

            deliveryEditView.SelectCourier(admin);
            deliveryEditView.AddDeliveryPrepayment(admin);
            // A second address is added on the street of the current address with house "15",
            // giving the customer two addresses on one street.
            deliveryEditView.AddDeliveryAddress(deliveryEditView.Model.Delivery.Address.Street.Name, "15");

            deliveryEditView.SaveDelivery();
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.OpenDelivery(deliveryNumber);
            // The first delivery is returned as an unprinted order, so only the second delivery
            // below is examined.
            deliveryEditView.ReturnNotPrintedOrder();

            // Создаем новую доставку на того же клиента
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // CreateDelivery is given the customer's name, and its return value is dropped; the
            // edit view is fetched through the wait on the next line instead.
            deliveryListView.CreateDelivery(customer.Name);
            deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
            // The new delivery's number is read from Model.Delivery here, and it replaces the
            // first delivery's number.
            deliveryNumber = deliveryEditView.Model.Delivery.Number;

            // Наполняем заказ для экспорта доставки
            deliveryEditView.AddProducts(new[] { secondItem, item });
            deliveryEditView.btnGoBackOpened.Click();
            // Answering No to the save prompt leaves without saving the second delivery.
            ViewManager.WaitForNavigate<IMessagePopup>().btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();

            // The count is polled until it reaches zero, proving the unsaved delivery did not land
            // in the open list.
            WaitHelper.WaitForEquals(() => deliveryListView.lstDeliveries.Items.Where(p => p.Number == deliveryNumber).Count(),
                                     0,
                                     "Проверяем, что доставки нет в списке открытых");
        }

        /// <summary>
        /// Проверка, что при первом сохранении сначала создается клиент, а потом всё сохраняется.
        /// </summary>
        [Test(Description = "Создание доставки на клиента с двумя адресами на одной улице с сохранением")]
        public void DeliveryTwoAddressesOnTheSameStreetWithSaveTest()
        {
            CafeSession.OpenCafeSession(admin);

            // данные
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;

            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEditView = deliveryListView.CreateDelivery(null, items: new List<NomenclatureItem> { item, secondItem });

            deliveryEditView.SetRandomRequiredCustomerProperties();
            // Unlike the previous test, the customer is taken from Model.Customer rather than
            // Model.Delivery.Customer.
            var customer = deliveryEditView.Model.Customer;

            deliveryEditView.SelectCourier(admin);
            deliveryEditView.AddDeliveryPrepayment(admin);
            // Adds a second address on the same street with house "15", so the customer ends up
            // with exactly two addresses.
            deliveryEditView.AddDeliveryAddress(deliveryEditView.Model.Delivery.Address.Street.Name, "15");

            deliveryEditView.SaveDelivery();
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            // The second delivery is created for the same customer by name, and its edit view is
            // fetched through the wait on the next line.
            deliveryListView.CreateDelivery(customer.Name);

            deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
            var deliveryNumber = deliveryEditView.Model.Delivery.Number;

            // Проверяем, что у клиента два адреса
            deliveryEditView.OpenDeliveryDataTab();
            // Нажимаем на кнопку Адрес
            deliveryEditView.btnCustomerAddressSelect.Click();
            var addressPopup = ViewManager.WaitForNavigate<IStringSearchCustomerAddressPopup>();
            // Exactly two items are expected: the random address from the first delivery and the
            // house "15" address on the same street.
            Assert.AreEqual(2, addressPopup.lstItems.Items.Count);
            // The popup is fetched again through WaitForNavigate before Cancel is clicked, and
            // control returns to the edit view awaited next.
            ViewManager.WaitForNavigate<IStringSearchCustomerAddressPopup>().btnCancel.Click();

            ViewManager.WaitForNavigate<IDeliveryEditView>();

            // Наполняем заказ для экспорта доставки
            deliveryEditView.AddProducts(new[] { secondItem, item });
            deliveryEditView.btnGoBackOpened.Click();
            // Answering Yes to the exit prompt saves the second delivery.
            ViewManager.WaitForNavigate<IMessagePopup>().btnYes.Click();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            // Passes once exactly one list row carries the new delivery's number.
            WaitHelper.WaitForState(() => deliveryListView.lstDeliveries.Items.Where(p => p.Number == deliveryNumber).Count() == 1,
                                    "Проверяем, что доставка сохранилась");
        }

        /// <summary>
        /// Тест, проверяющий полный цикл доставки - приезд курьера, доставка. При этом у одного товара проверялось
        /// наличие комментария. И отображение проблемы, комментария к заказу и Черного списка после апдейта.
        /// </summary>
        [Test(Description = "Доставка: Работа с виртуальной клавиатурой.")]
        public void DeliveryVirtualKeyboard()
        {
            CafeSession.OpenCafeSession(admin);

            // данные
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;

            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            var orderType = OrderTypes.DeliveryCourier;
            // No customer name and no items are passed, so products are added later through
            // AddProducts.
            var deliveryEditView = deliveryListView.CreateDelivery();

            deliveryEditView.SetRandomRequiredCustomerProperties();
            var deliveryNumber = deliveryEditView.Model.Number;

            deliveryEditView.OpenDeliveryDataTab();

            // The upper-cased GUID is appended to every text field, so each run's values are
            // distinct. Searching by name later finds only this customer.
            var clientPart = Guid.NewGuid().ToString();
            var rnd = new Random();
            clientPart = clientPart.ToUpper();
            var name = "Имя " + clientPart;
            var surname = "Фамилия " + clientPart;
            // Random.Next(1000000, 9999999) yields seven digits from 1000000 to 9999998, so the
            // phone is twelve characters, for example "+78961234567".
            var phone = "+7896" + rnd.Next(1000000, 9999999);
            var cardNumber = "Карты " + clientPart;
            var email = "Email" + clientPart;
            var customerComment = "Дополнительная информация о клиенте " + clientPart;

            var street = "Улица " + clientPart;
            // Each of these address parts comes from Random.Next(1, 10), a single digit from 1 to
            // 9 kept as a string.
            var house = rnd.Next(1, 10).ToString();
            var building = rnd.Next(1, 10).ToString();
            var flat = rnd.Next(1, 10).ToString();
            var entrance = rnd.Next(1, 10).ToString();
            var floor = rnd.Next(1, 10).ToString();
            var doorPhone = rnd.Next(1, 10).ToString();

            var addressComment = "Комментарий к адресу " + clientPart;
            var comment = "Комментарий к заказу " + clientPart;
            var itemComment = "Комментарий к товару " + clientPart;
            var blackListComment = "Комментарий к черному списку " + clientPart;
            var problemComment = "Комментарий к проблеме " + clientPart;

            // Client data and then address data are typed through the on-screen keyboard helpers,
            // and the same variables are asserted after the delivery is sent.
            deliveryEditView.FillDeliveryClientInfoByKeyboard(name, surname, phone, cardNumber, customerComment, email);
            deliveryEditView.FillDeliveryAddressInfoByKeyboard(street, house, entrance, building, floor, flat, doorPhone, addressComment);
            deliveryEditView.AddDeliveryOrderCommentByKeyboard(comment);
            // Добавляем выбранные блюда в заказ
            deliveryEditView.AddProducts(new List<NomenclatureItem> { item, secondItem });

            // The wait is needed because ElementAt(0) on the next line throws when the list is
            // still empty.
            WaitHelper.WaitForState(() => deliveryEditView.lstOrderItems.Items.Count > 0, "Ожидаем, пока блюда добавятся в заказ");
            deliveryEditView.lstOrderItems.Click(deliveryEditView.lstOrderItems.Items.ElementAt(0));
            // The comment goes on the first order item, which is why the comment is expected as
            // the item at index 1 in the assert further down.
            deliveryEditView.AddProductComment(itemComment);

            deliveryEditView.SelectCourier(admin);
            deliveryEditView.AddDeliveryPrepayment(admin);
            deliveryEditView.btnBlackListInfo.Click();
            var blackListInfoEditPopup = ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>();
            // Putting the customer on the black list is what later makes the warning popups appear
            // on sending and on the next search.
            blackListInfoEditPopup.chkInBlackList.IsChecked = true;
            blackListInfoEditPopup.btnComment.Click();
            var commentInput = ViewManager.WaitForNavigate<IKeyboardPopup>();
            // The black list comment is written straight into the keyboard popup's input text, not
            // typed key by key.
            commentInput.txtInput.Text = blackListComment;
            commentInput.btnOk.Click();
            ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>();
            blackListInfoEditPopup.btnOk.Click();

            // Добавление проблемы к доставке.
            ViewManager.WaitForNavigate<IDeliveryEditView>();
            deliveryEditView.btnProblem.Click();
            var problemPopup = ViewManager.WaitForNavigate<IDeliveryProblemPopup>();
            // The keyboard checkbox is checked before the comment button, and the keyboard popup
            // is awaited on the next line.
            problemPopup.chkKeyboard.IsChecked = true;
            problemPopup.btnComment.Click();
            var problemInput = ViewManager.WaitForNavigate<IKeyboardPopup>();
            problemInput.txtInput.Text = problemComment;
            problemInput.btnOk.Click();
            // The problem popup reference from before the keyboard step is reused for OK, without
            // waiting for that popup again.
            problemPopup.btnOk.Click();
            // The delivery is saved from the edit view that the wait returns, after both popups
            // have closed.
            ViewManager.WaitForNavigate<IDeliveryEditView>().SaveDelivery();

            // Заходим в доставку и отправляем её
            deliveryListView.OpenDelivery(deliveryNumber);

            deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
            deliveryEditView.OpenDeliveryDataTab();
            // Sending a black-listed customer's delivery brings up the warning popup, which must
            // be acknowledged before the list appears.
            deliveryEditView.btnSendDelivery.Click();
            ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>().btnOk.Click();

            // Проверяем информацию в доставке
            ViewManager.WaitForNavigate<IDeliveriesListView>(TimeSpan.FromSeconds(60));
            // LINQ First throws when no delivery in the filtered interval has this number, which
            // fails the test at this point.
            var delivery = deliveryListView.Model.SelectedTimeIntervalFilteredDeliveries.First(p => p.Number == deliveryNumber);
            var deliveryAddress = delivery.Address;

            // The asserts below compare every typed value with what the list model reports for the
            // sent delivery.
            Assert.AreEqual(phone, delivery.Customer.Phones.ElementAt(0));
            // This checks that the stored name is contained in the typed name, while the surname
            // check on the next line runs the other way round.
            Assert.True(name.Contains(delivery.Customer.Name));
            StringAssert.Contains(surname, delivery.Customer.Surname);
            Assert.AreEqual(cardNumber, delivery.Customer.CardNumber);
            Assert.AreEqual(customerComment, delivery.Customer.Comments);
            Assert.AreEqual(phone, delivery.Customer.Phones.ElementAt(0));
            Assert.AreEqual(street, deliveryAddress.Street.Name);
            Assert.AreEqual(house, deliveryAddress.House);
            Assert.AreEqual(building, deliveryAddress.Building);
            Assert.AreEqual(flat, deliveryAddress.Flat);
            Assert.AreEqual(entrance, deliveryAddress.Entrance);
            Assert.AreEqual(floor, deliveryAddress.Floor);
            Assert.AreEqual(doorPhone, deliveryAddress.Doorphone);
            // Only containment is checked here, because the region string holds more than the
            // street name.
            StringAssert.Contains(street, deliveryAddress.StringViewWithRegion);
            Assert.AreEqual(addressComment, deliveryAddress.AdditionalInfo);
            Assert.AreEqual(comment, delivery.Comments);
            // The product comment shows up as its own order line right after the commented item,
            // so it is read as the item at index 1.
            Assert.AreEqual(itemComment, delivery.LockedOrder.OrderItems.ElementAt(1).Name);

            Assert.AreEqual(blackListComment, delivery.Customer.BlackListReason);
            Assert.AreEqual(problemComment, delivery.ProblemComment);

            // Меняем статусы
            deliveryListView.ChangeDeliveryStatus(
                new[]
                    {
                        DeliveryStatus.CookingBegin, DeliveryStatus.CookingCompleted
                    },
                deliveryNumber,
                orderType);

            // Возвращаем заказ
            deliveryListView.ReturnDelivery(deliveryNumber);
            // The index runs over the list control's items but reads the model's Order.Items. Both
            // must have the same count and order, or ElementAt throws or selects the wrong row.
            for (int i = 0; i < deliveryEditView.lstOrderItems.Items.Count; i++)
            {
                // Rows whose name contains the product comment prefix are skipped, so only real
                // products get selected for removal.
                if (!deliveryEditView.Model.Order.Items.ElementAt(i).Name.Contains("Комментарий"))
                    deliveryEditView.lstOrderItems.Select(deliveryEditView.Model.Order.Items.ElementAt(i));
            }
            // Удаляем
            deliveryEditView.btnDelete.Click();

            // Confirm
            ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().lstRemovalTypes.Click(p => p.Name == "Без списания");
            ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().btnComment.Click();
            // A removal comment of "Test" is entered through the keyboard popup before that popup
            // is confirmed.
            ViewManager.WaitForNavigate<IKeyboardPopup>().txtInput.Text = "Test";
            ViewManager.WaitForNavigate<IKeyboardPopup>().btnOk.Click();
            ViewManager.WaitForNavigate<IChooseRemovalTypePopup>().btnOk.Click();

            // SlideCardService.Auth is called after the removal type is confirmed and before the
            // confirmation message is awaited.
            SlideCardService.Auth();

            // Confirm
            ViewManager.WaitForNavigate<IMessagePopup>().btnYes.Click();

            // After the confirmation, the cancel cause is chosen by its display name "Отказ
            // клиента".
            ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>().lstRemovalTypes.Click(p => p.Name == "Отказ клиента");
            ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>().btnOk.Click();

            // создадим еще одну доставку на того же клиента и уберем его из черного списка
            deliveryListView.btnCreateCourierDelivery.Click();
            // The popup's keyboard is expanded before the customer's unique name is typed as the
            // search text.
            ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().chkExpandKeyboard.IsChecked = true;
            ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text = name;
            ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().btnOk.Click();
            // The customer is still on the black list from earlier in this test, so the same
            // warning appears before the edit view opens.
            ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>().btnOk.Click();
            deliveryEditView.btnBlackListInfo.Click();
            // Unchecking removes the customer from the black list, and the assert after reopening
            // confirms the change was saved.
            ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>().chkInBlackList.IsChecked = false;
            ViewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>().btnOk.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
            deliveryEditView.AddProducts(new[] { secondItem });
            // The number is read again so that the reopen and assert below target this new
            // delivery and not the returned one.
            deliveryNumber = deliveryEditView.Model.Number;
            deliveryEditView.SaveDelivery();
            deliveryListView.OpenDelivery(deliveryNumber);
            Assert.False(deliveryEditView.Model.Delivery.Customer.InBlackList);
            deliveryEditView.ReturnNotPrintedOrder();
            // The list view's keyboard checkbox is left unchecked at the end of the test.
            deliveryListView.chkKeyboard.IsChecked = false;
        }

        /// <summary>
        /// Создание доставки на существующего клиента. Доставка курьером
        /// </summary>
        [Test(Description = "Создание доставки на существующего клиента. Доставка курьером")]
        public void SimpleCourierDelivery()
        {
            CafeSession.OpenCafeSession(admin);
            // заранее заведенный клиент
            var client = DeliveryClients.PetrSergeevich;
            var item = NomenclatureItems.Baguette;
            var orderType = OrderTypes.DeliveryCourier;
            // Перейти на страницу доставки
            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();

            // Создание доставки
            var deliveryEdit = deliveryListView.CreateDelivery(client.Name, items: new List<NomenclatureItem> { item });
            var deliveryNumber = deliveryEdit.Model.Number;
            // The expected full name is built from the client by the edit view helper and compared
            // with the first guest below.
            var clientFullName = deliveryEdit.GetClientFullName(client);
            // Polled until the first guest on the order carries the client's full name, so the
            // client must be attached before this point.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.Guests[0].Name,
                                     clientFullName,
                                     "Проверка полного имени клиента");
            // The single baguette must be the first order item.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.Items[0].Name,
                                     item.Name,
                                     "Проверка имени блюда");
            // Ожидаем, появления формы доставки на экране
            var deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();

            // The delivery type is chosen before the courier, and sending follows last.
            deliveryEditView.ChoiceDeliveryType(orderType);
            deliveryEditView.SelectCourier(admin);
            deliveryEditView.SendDelivery();
            deliveryListView.OpenDelivery(deliveryNumber);
            // After sending, reopening the delivery shows the closed-order view, not the edit
            // view.
            var deliveredView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveredView.DeliveredDelivery();
            // The closed delivery is opened again before being closed, reusing the closed view
            // reference obtained above.
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveredView.CloseDelivery();
            ViewManager.ForceNavigateToAdditionalOperationsView();
        }

        /// <summary>
        /// Walks the phone editor popups: the phone select button, the list popup's Add, then the
        /// phone keyboard. It sets an invalid phone, checks the validation message and backs out
        /// through Cancel and Close, ending on the edit view.
        /// </summary>
        private void CheckInvalidPhoneNumber(IDeliveryEditView deliveryEditView, string phoneInvalid)
        {
            deliveryEditView.btnCustomerPhoneSelect.Click();
            ViewManager.WaitForNavigate<IStringListEditPopup>().btnAdd.Click();
            var phoneKeyboard = ViewManager.WaitForNavigate<IPhoneKeyboardPopup>();
            // The phone is put straight into the keyboard model instead of being typed key by key.
            phoneKeyboard.Model.Phone = phoneInvalid; //некорректный номер.
            phoneKeyboard.btnOk.Click();
            var messagePopup = ViewManager.WaitForNavigate<IMessagePopup>();
            // The message is compared in full, including the "\r\n" line break, so any change to
            // that text or its line ending fails the check.
            Assert.AreEqual(messagePopup.Model.Message, "Введите телефон в правильном формате\r\n(например: 89991112233).");
            messagePopup.btnOK.Click();
            // Cancel discards the rejected phone, and Close on the list popup returns control to
            // the edit view without adding it.
            ViewManager.WaitForNavigate<IPhoneKeyboardPopup>().btnCancel.Click();
            ViewManager.WaitForNavigate<IStringListEditPopup>().btnClose.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }

        /// <summary>
        /// Проверка, что смена телефона в карточке доставки меняет телефон самого клиента в доставке.
        /// </summary>
        [Test(Description = "Добавление нового гостя в доставку")]
        public void DeliveryCustomerPhoneReplaceTest()
        {
            CafeSession.OpenCafeSession(admin);
            // данные
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;
            var orderType = OrderTypes.DeliveryCourier;
            // An 11-digit number starting with 8, later changed into a +7 form and a +8 form.
            const string newPhone = "89991234567";

            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            var deliveryEdit = deliveryListView.CreateDelivery(items: new List<NomenclatureItem> { item, secondItem });

            deliveryEdit.SetRandomRequiredCustomerProperties();
            var deliveryNumber = deliveryEdit.Model.Number;
            deliveryEdit.SelectCourier(admin);
            deliveryEdit.SaveDelivery();
            deliveryListView.OpenDelivery(deliveryNumber);
            // The phone is added after the first save and reopen, and is checked only after a
            // second save and reopen.
            deliveryEdit.AddPhone(newPhone);
            deliveryEdit.SaveDelivery();
            deliveryListView.OpenDelivery(deliveryNumber);

            // String.Replace swaps every "8". This constant holds only its leading 8, so
            // "89991234567" becomes "+79991234567".
            var brandedNewPhone = newPhone.Replace("8", "+7");
            // After saving, the customer's main phone is expected in the +7 form, not as it was
            // entered.
            Assert.AreEqual(brandedNewPhone, deliveryEdit.Model.Delivery.Customer.MainPhone);

            // By the same replacement the edited phone is "+89991234567"; it is found by its +7
            // form and is expected to be stored unchanged.
            var changingPhone = newPhone.Replace("8", "+8");
            deliveryEdit.EditPhone(brandedNewPhone, changingPhone);
            deliveryEdit.SaveDelivery();
            deliveryListView.OpenDelivery(deliveryNumber);
            Assert.AreEqual(changingPhone, deliveryEdit.Model.Delivery.Customer.MainPhone);
            deliveryEdit.AddDeliveryPrepayment(admin);
            ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.CloseDeliveryFast(deliveryNumber, orderType);
            deliveryListView.CheckDeliveryIsNotOpened(deliveryNumber);
        }

        /// <summary>
        /// Проверка, что вкладки доставки запоминаются при закрытии в нужном состоянии.
        /// </summary>
        [Test(Description = "Доставка: Запоминание вкладок")]
        public void DeliveryRememberInsetTest()
        {
            // Подготовка.
            CafeSession.OpenCafeSession(admin);

            // данные
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;

            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            // A null name and no items here, so products are added and the customer is filled
            // after creation.
            var deliveryEditView = deliveryListView.CreateDelivery(null);
            var deliveryNumber = deliveryEditView.Model.Number;
            deliveryEditView.AddProducts(new[] { secondItem, item });
            deliveryEditView.SetRandomRequiredCustomerProperties();
            deliveryEditView.SelectCourier(admin);
            deliveryEditView.AddDeliveryPrepayment(admin);

            // === 1 + 2 ===
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditView.SendDelivery(printCheck: false);
            deliveryListView.OpenDelivery(deliveryNumber);
            // A sent delivery opens in the closed-order view, so that view is awaited instead of
            // the edit view.
            var deliveryEditClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            // Применяем любое действие, после чего заказ уже закрыт. Выбираем доставлен
            deliveryEditClosedView.DeliveredDelivery();
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditClosedView.CloseDelivery();

            // === 3 ===
            deliveryEditView = deliveryListView.CreateDelivery(null);
            deliveryNumber = deliveryEditView.Model.Number;
            // Ждем пока вкладка "Заказ" откроется, после создания.
            WaitHelper.WaitForEquals(() => deliveryEditView.btnCancelOpened.IsActive, true,
                                     "Проверяем, что после создания доставки открылась вкладка Заказ. Проверка видимости кнопки Выход (на экране заказа).");
            deliveryEditView.AddProducts(new[] { item, secondItem });
            deliveryEditView.SetRandomRequiredCustomerProperties();
            deliveryEditView.btnApply.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // Polled until exactly one list row carries this number, proving that apply saved the
            // delivery.
            WaitHelper.WaitForEquals(() => deliveryListView.lstDeliveries.Items.Where(p => p.Number == deliveryNumber).Count(),
                                     1,
                                     "Проверяем, что доставка есть в списке");
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
            WaitHelper.WaitForEquals(() => deliveryEditView.btnCancelOpened.IsActive, true, "Проверяем, что открылась вкладка Заказ");
            deliveryEditView.SelectCourier(admin);
            deliveryEditView.AddDeliveryPrepayment(admin);

            // === 4 ===
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditView = ViewManager.WaitForNavigate<IDeliveryEditView>();
            WaitHelper.WaitForEquals(() => deliveryEditView.btnCancelOpened.IsActive, true, "Проверяем, что открылась вкладка Заказ");
            deliveryEditView.btnSendDeliveryOpened.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveryListView.OpenDelivery(deliveryNumber);
            var deliveryEditClosedView1 = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            WaitHelper.WaitForEquals(() => deliveryEditClosedView1.btnCancelOrderClosed.IsActive, true, "Проверяем, что открылась вкладка Заказ");
            deliveryEditClosedView1.btnDeliveredClosed.Click();
            // Marking delivered brings up a date-time popup, which is accepted with its default
            // value.
            ViewManager.WaitForNavigate<IDateTimePopup>().btnOk.Click();
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditClosedView1 = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            WaitHelper.WaitForEquals(() => deliveryEditClosedView1.btnCancelClosed.IsActive, true, "Проверяем, что открылась вкладка Заказ");
            deliveryEditClosedView1.btnCloseClosed.Click();

            // === 5 ===
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.chkShowClosed.IsChecked = true;
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditClosedView1 = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            WaitHelper.WaitForEquals(() => deliveryEditClosedView1.btnCancelClosed.IsActive, true, "Проверяем, что открылась вкладка Заказ");
            // Leaving without saving should not change which tab the next delivery remembers.
            deliveryEditClosedView1.ExitFromDelivery(saveChanges: false);
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryEditView = deliveryListView.CreateDelivery(null);
            deliveryNumber = deliveryEditView.Model.Number;
            deliveryEditView.SetRandomRequiredCustomerProperties();
            deliveryEditView.AddProducts(new[] { item, secondItem });
            deliveryEditView.SelectCourier(admin);
            deliveryEditView.AddDeliveryPrepayment(admin);
            deliveryEditView.SendDelivery(printCheck: false);
            deliveryListView.OpenDelivery(deliveryNumber);
            var deliveryEditClosedView2 = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryEditClosedView2.DeliveredDelivery();
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditClosedView2.CloseDelivery();


            // === 6 ===
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryEditView = deliveryListView.CreateDelivery(null);
            deliveryNumber = deliveryEditView.Model.Number;
            WaitHelper.WaitForEquals(() => deliveryEditView.btnCancel.IsActive, true, "Проверяем, что открылась вкладка Клиент");
            deliveryEditView.SetRandomRequiredCustomerProperties();
            deliveryEditView.AddProducts(new[] { item, secondItem });
            deliveryEditView.SelectCourier(admin);
            deliveryEditView.AddDeliveryPrepayment(admin);
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.OpenDelivery(deliveryNumber);
            // The edit view reference from creation is reused after reopening, with no new
            // WaitForNavigate.
            WaitHelper.WaitForEquals(() => deliveryEditView.btnCancel.IsActive, true, "Проверяем, что открылась вкладка Клиент");
            deliveryEditView.btnSendDelivery.Click();
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            WaitHelper.WaitForEquals(() => deliveryEditClosedView.btnCancel.IsActive, true, "Проверяем, что открылась вкладка Клиент");
            deliveryEditClosedView.btnDelivered.Click();
            ViewManager.WaitForNavigate<IDateTimePopup>().btnOk.Click();
            deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            WaitHelper.WaitForEquals(() => deliveryEditClosedView.btnCancel.IsActive, true, "Проверяем, что открылась вкладка клиента");
            deliveryEditClosedView.btnClose.Click();
            deliveryListView = ViewManager.WaitForNavigate<IDeliveriesListView>();
            // Closed deliveries are shown again so that the closed delivery can be opened once
            // more from the list.
            deliveryListView.chkShowClosed.IsChecked = true;
            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryEditClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            WaitHelper.WaitForEquals(() => deliveryEditClosedView.btnCancel.IsActive, true, "Проверяем, что открылась вкладка клиента");
            deliveryEditClosedView.btnCancel.Click();
            // The closed-deliveries filter is switched off again at the end of the test.
            ViewManager.WaitForNavigate<IDeliveriesListView>().chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// Создание доставки, выход без сохранения и закрытие доставки.
        /// </summary>
        [Test(Description = "Добавление нового гостя в доставку")]
        public void DeliverySimpleTest()
        {
            CafeSession.OpenCafeSession(admin);
            // данные
            var item = NomenclatureItems.Salad;
            var secondItem = NomenclatureItems.Buterbrod;
            var orderType = OrderTypes.DeliveryCourier;

            // Navigation and creation are chained, and the list view is fetched again later, after
            // the exit.
            var deliveryEdit = ViewManager.ForceNavigateToDeliveriesListView().CreateDelivery(items: new List<NomenclatureItem> { item, secondItem });
            deliveryEdit.SetRandomRequiredCustomerProperties();
            var deliveryNumber = deliveryEdit.Model.Number;
            deliveryEdit.SelectCourier(admin);
            deliveryEdit.AddDeliveryPrepayment(admin);
            // Leaves without saving after courier and prepayment have been set. The number
            // captured before the exit is then used for the quick close.
            deliveryEdit.ExitFromDelivery(saveChanges: false);
            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.CloseDeliveryFast(deliveryNumber, orderType);
            deliveryListView.CheckDeliveryIsNotOpened(deliveryNumber);
        }
    }
}
