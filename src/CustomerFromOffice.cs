/*
 * NUnit tests that drive the delivery front end through its view interfaces. Each test opens a
 * cafe session as the admin user, goes to the deliveries list and looks up a prepared customer
 * with a search string made of the name and the first phone. The first four tests create a courier
 * order for that customer and check the loaded customer fields against test data. They then save,
 * send and close the order, start a second order for the same customer, check the data again and
 * cancel without saving. The last test checks that a deleted customer yields an empty search.
 */
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// Тест-классы 4248 - Создание доставки на клиента, приехавшего с braratroOffice
    /// </summary>
    public class CustomerFromOffice : AutotestBase
    {
        /// <summary>
        /// Shared by every test in the class. Each test begins by opening a cafe session for this
        /// user, and no test changes it.
        /// </summary>
        private readonly User admin = Users.Admin;

        /// <summary>
        /// 4249:CustomerFromOffice. Создание доставки на клиента, приехавшего из braratroOffice (клиент с ИО и телефоном)
        /// </summary>
        [Test(Description = "Создание доставки на клиента, приехавшего из braratroOffice (клиент с ИО и телефоном)")]
        public void DeliveryFindCustomer1()
        {
            // The session is opened before any navigation; the deliveries list and order views
            // below are reached only after it.
            CafeSession.OpenCafeSession(admin);
            // Customer and product come from prepared test data sets, and the checks below compare
            // what the UI loaded against the customer's stored fields.
            var nCustomer = DeliveryClients.MariyaPavlovna;
            var nProduct = NomenclatureItems.Shashlik;
            // The search string is the name, one space, then the first stored phone, so name "A"
            // with phones "1" and "2" gives "A 1". ElementAt(0) throws if the customer has no
            // phones, so the test data must hold at least one.
            var query = string.Concat(nCustomer.Name, " ", nCustomer.PhoneNumber.ElementAt(0));
            // The returned list view is reused for every later OpenDelivery and for both
            // CreateDelivery calls in this test.
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            // The first two tests clear the keyboard checkbox before creating an order; the third
            // and fourth leave it as found.
            deliveriesListView.chkKeyboard.IsChecked = false;
            #region Создаем доставку, клиент подгружается из офиса
            // CreateDelivery takes the search string and the products to add, and returns the
            // order edit view; the customer fields checked below are what the lookup loaded.
            var viewDelivery = deliveriesListView.CreateDelivery(query, new[] { nProduct });
            // Later customer and address assertions in this method read through this reference and
            // through viewDelivery; both are taken again from the second CreateDelivery.
            var delivery = viewDelivery.Model.Delivery;
            // The number is kept so the same order can be reopened from the list before each later
            // step.
            var deliveryNumber = viewDelivery.Model.Number;
            // The data tab is opened before the checks, which read both the model and the view's
            // text boxes.
            viewDelivery.OpenDeliveryDataTab();
            Assert.AreEqual(nCustomer.Name, delivery.Customer.Name);
            // Only the first phone position is compared for this customer.
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(0), delivery.Customer.Phones.ElementAt(0));
            Assert.AreEqual(nCustomer.Surname, delivery.Customer.Surname);
            Assert.AreEqual(nCustomer.DeliveryClientCard, delivery.Customer.CardNumber);
            Assert.AreEqual(nCustomer.Other, delivery.Customer.Comments);
            // This customer must carry no high-risk status: the flag is false and its reason is
            // null.
            Assert.False(delivery.Customer.InBlackList);
            Assert.IsNull(delivery.Customer.BlackListReason, "Проверка причины Высокий риск");
            // Every address and comment box starts empty, which shows that the lookup brought in
            // no address. SetRandomAddress then fills one before the save.
            Assert.AreEqual(string.Empty, viewDelivery.txtHouse.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtBuilding.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtFlat.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtEntrance.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtFloor.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtDoorphone.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtAddressComments.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtComments.Text);
            viewDelivery.SetRandomAddress();
            viewDelivery.SaveDelivery();
            #endregion Создаем доставку, клиент подгружается из офиса
            deliveriesListView.OpenDelivery(deliveryNumber);
            // These values capture the saved order, including the random address, so the second
            // order is compared with them rather than with test data. Here the order-level
            // Comments are kept, not the customer's.
            var resultName = delivery.Customer.Name;
            var resultSurname = delivery.Customer.Surname;
            var resultCardNumber = delivery.Customer.CardNumber;
            var resultPhones1 = delivery.Customer.Phones.ElementAt(0);
            var resultComment = delivery.Comments;
            var resultStreet = delivery.Address.Street.Name;
            var resultHouse = delivery.Address.House;
            var resultBuilding = delivery.Address.Building;
            var resultFlat = delivery.Address.Flat;
            var resultEntrance = delivery.Address.Entrance;
            var resultFloor = delivery.Address.Floor;
            var resultDoorphone = delivery.Address.Doorphone;
            var resultAdditionalInfo = delivery.Address.AdditionalInfo;
            // Send and close each follow a reopening of the order by its number from the list.
            viewDelivery.SendDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // The argument is evaluated first, so the wait for the closed-order view finishes
            // before CloseDelivery runs with it.
            viewDelivery.CloseDelivery(ViewManager.WaitForNavigate<IDeliveryOrderClosedView>());
            // Second order for the same customer and product, built from the same query.
            viewDelivery = deliveriesListView.CreateDelivery(query, new[] { nProduct });
            delivery = viewDelivery.Model.Delivery;
            viewDelivery.OpenDeliveryDataTab();
            Assert.AreEqual(resultName, delivery.Customer.Name);
            Assert.AreEqual(resultPhones1, delivery.Customer.Phones.ElementAt(0));
            Assert.AreEqual(resultSurname, delivery.Customer.Surname);
            Assert.AreEqual(resultCardNumber, delivery.Customer.CardNumber);
            // Customer comments are still checked against test data, while the other customer
            // fields use the captured values.
            Assert.AreEqual(nCustomer.Other, delivery.Customer.Comments);
            // Street is read from the model. The other address parts and the order comment are
            // read from the text boxes, so the second order must show the first order's address
            // and comment already filled in.
            Assert.AreEqual(resultStreet, viewDelivery.Model.Delivery.Address.Street.Name);
            Assert.AreEqual(resultHouse, viewDelivery.txtHouse.Text);
            Assert.AreEqual(resultBuilding,viewDelivery.txtBuilding.Text);
            Assert.AreEqual(resultFlat, viewDelivery.txtFlat.Text);
            Assert.AreEqual(resultEntrance, viewDelivery.txtEntrance.Text);
            Assert.AreEqual(resultFloor, viewDelivery.txtFloor.Text);
            Assert.AreEqual(resultDoorphone, viewDelivery.txtDoorphone.Text);
            Assert.AreEqual(resultAdditionalInfo, viewDelivery.txtAddressComments.Text);
            Assert.AreEqual(resultComment, viewDelivery.txtComments.Text);
            Assert.False(delivery.Customer.InBlackList);
            Assert.IsNull(delivery.Customer.BlackListReason, "Проверка причины Высокий риск");
            // Cancelling the second order raises the save-changes prompt.
            viewDelivery.btnCancel.Click();
            var messagePopup = ViewManager.WaitForNavigate<IMessagePopup>();
            // The message is matched by substring, so extra text around the question does not fail
            // the check.
            Assert.That(
                messagePopup.Model.Message.ToString(),
                Does.Contain("Сохранить изменения перед выходом?"),
                "Проверка текста сообщения-Сохранить изменения перед выходом?");
            // No declines saving, and the wait confirms the list view is back.
            messagePopup.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// 4250:CustomerFromOffice. Создание доставки на клиента, приехавшего из braratroOffice (клиент с ИО, Ф, 2я телефонами)
        /// </summary>
        [Test(Description = "Создание доставки на клиента, приехавшего из braratroOffice (клиент с ИО, Ф, 2я телефонами)")]
        public void DeliveryFindCustomer2()
        {
            // Same flow as the first test, with a customer holding two phones; both positions are
            // checked in each order.
            CafeSession.OpenCafeSession(admin);
            var nCustomer = DeliveryClients.Kseniya;
            var nProduct = NomenclatureItems.MorseObhepikhovy;
            var query = string.Concat(nCustomer.Name, " ", nCustomer.PhoneNumber.ElementAt(0));
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            deliveriesListView.chkKeyboard.IsChecked = false;
            #region Создаем доставку, клиент подгружается из офиса
            var viewDelivery = deliveriesListView.CreateDelivery(query, new[] { nProduct });
            var delivery = viewDelivery.Model.Delivery;
            var deliveryNumber = viewDelivery.Model.Number;
            viewDelivery.OpenDeliveryDataTab();
            Assert.AreEqual(nCustomer.Name, delivery.Customer.Name);
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(0), delivery.Customer.Phones.ElementAt(0));
            // ElementAt(1) needs a second phone in both the test data and the loaded customer;
            // otherwise it throws instead of failing an assertion.
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(1), delivery.Customer.Phones.ElementAt(1));
            Assert.AreEqual(nCustomer.Surname, delivery.Customer.Surname);
            Assert.AreEqual(nCustomer.DeliveryClientCard, delivery.Customer.CardNumber);
            Assert.AreEqual(nCustomer.Other, delivery.Customer.Comments);
            Assert.False(delivery.Customer.InBlackList);
            Assert.IsNull(delivery.Customer.BlackListReason, "Проверка причины Высокий риск");
            Assert.AreEqual(string.Empty, viewDelivery.txtHouse.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtBuilding.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtFlat.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtEntrance.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtFloor.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtDoorphone.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtAddressComments.Text);
            Assert.AreEqual(string.Empty, viewDelivery.txtComments.Text);
            // As in the first test, a random address is set after the empty checks and before the
            // save.
            viewDelivery.SetRandomAddress();
            viewDelivery.SaveDelivery();
            #endregion Создаем доставку, клиент подгружается из офиса
            deliveriesListView.OpenDelivery(deliveryNumber);
            var resultName = delivery.Customer.Name;
            var resultSurname = delivery.Customer.Surname;
            var resultCardNumber = delivery.Customer.CardNumber;
            var resultPhones1 = delivery.Customer.Phones.ElementAt(0);
            // The second phone is captured with the rest so the next order can be compared
            // position by position.
            var resultPhones2 = delivery.Customer.Phones.ElementAt(1);
            var resultComment = delivery.Comments;
            var resultStreet = delivery.Address.Street.Name;
            var resultHouse = delivery.Address.House;
            var resultBuilding = delivery.Address.Building;
            var resultFlat = delivery.Address.Flat;
            var resultEntrance = delivery.Address.Entrance;
            var resultFloor = delivery.Address.Floor;
            var resultDoorphone = delivery.Address.Doorphone;
            var resultAdditionalInfo = delivery.Address.AdditionalInfo;
            viewDelivery.SendDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            viewDelivery.CloseDelivery(ViewManager.WaitForNavigate<IDeliveryOrderClosedView>());
            // Second order for the same customer and product; delivery is taken again from the new
            // view so the checks read this order.
            viewDelivery = deliveriesListView.CreateDelivery(query, new[] { nProduct });
            delivery = viewDelivery.Model.Delivery;
            viewDelivery.OpenDeliveryDataTab();
            Assert.AreEqual(resultName, delivery.Customer.Name);
            Assert.AreEqual(resultPhones1, delivery.Customer.Phones.ElementAt(0));
            Assert.AreEqual(resultPhones2, delivery.Customer.Phones.ElementAt(1));
            Assert.AreEqual(resultSurname, delivery.Customer.Surname);
            Assert.AreEqual(resultCardNumber, delivery.Customer.CardNumber);
            Assert.AreEqual(nCustomer.Other, delivery.Customer.Comments);
            Assert.AreEqual(resultStreet, viewDelivery.Model.Delivery.Address.Street.Name);
            Assert.AreEqual(resultHouse, viewDelivery.txtHouse.Text);
            Assert.AreEqual(resultBuilding, viewDelivery.txtBuilding.Text);
            Assert.AreEqual(resultFlat, viewDelivery.txtFlat.Text);
            Assert.AreEqual(resultEntrance, viewDelivery.txtEntrance.Text);
            Assert.AreEqual(resultFloor, viewDelivery.txtFloor.Text);
            Assert.AreEqual(resultDoorphone, viewDelivery.txtDoorphone.Text);
            Assert.AreEqual(resultAdditionalInfo, viewDelivery.txtAddressComments.Text);
            Assert.AreEqual(resultComment, viewDelivery.txtComments.Text);
            Assert.False(delivery.Customer.InBlackList);
            Assert.IsNull(delivery.Customer.BlackListReason, "Проверка причины Высокий риск");
            // Same exit path as the first test: cancel, expect the save prompt, answer No, wait
            // for the list.
            viewDelivery.btnCancel.Click();
            var messagePopup = ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.That(
                messagePopup.Model.Message.ToString(),
                Does.Contain("Сохранить изменения перед выходом?"),
                "Проверка текста сообщения-Сохранить изменения перед выходом?");
            messagePopup.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// 4251:CustomerFromOffice. Создание доставки на клиента, приехавшего из braratroOffice, все данные клиента заполнены
        /// </summary>
        [Test(Description = "Создание доставки на клиента, приехавшего из braratroOffice, все данные клиента заполнены")]
        public void DeliveryFindCustomer3()
        {
            // Customer with every field filled, including high-risk data and two stored addresses.
            // No address is set before saving, and both orders are checked directly against test
            // data instead of against captured values.
            CafeSession.OpenCafeSession(admin);
            var nCustomer = DeliveryClients.Ivan;
            var nProduct = NomenclatureItems.MorseObhepikhovy;
            var query = string.Concat(nCustomer.Name, " ", nCustomer.PhoneNumber.ElementAt(0));
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            #region Создаем доставку, клиент подгружается из офиса
            var viewDelivery = deliveriesListView.CreateDelivery(query, new[] { nProduct });
            var delivery = viewDelivery.Model.Delivery;
            var deliveryNumber = viewDelivery.Model.Number;
            viewDelivery.OpenDeliveryDataTab();
            Assert.AreEqual(nCustomer.Name, delivery.Customer.Name);
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(0), delivery.Customer.Phones.ElementAt(0));
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(1), delivery.Customer.Phones.ElementAt(1));
            Assert.AreEqual(nCustomer.Surname, delivery.Customer.Surname);
            Assert.AreEqual(nCustomer.DeliveryClientCard, delivery.Customer.CardNumber);
            Assert.AreEqual(nCustomer.Other, delivery.Customer.Comments);
            // The high-risk flag and reason are compared with test data instead of being expected
            // to be false and null.
            Assert.AreEqual(nCustomer.BlackList, delivery.Customer.InBlackList);
            Assert.AreEqual(nCustomer.BlackListReason, delivery.Customer.BlackListReason);
            // The address picker lists the customer's stored addresses, and its entries are
            // compared with strings built from test data.
            viewDelivery.btnCustomerAddressSelect.Click();
            var viewSelectAddress = ViewManager.WaitForNavigate<IStringSearchCustomerAddressPopup>();
            // Labelled parts are joined with a comma and a space. City A, street B and parts 1 to
            // 6 give "г. A, ул. B, д. 1, кор. 2, кв. 3, под. 4, эт. 5, домофон 6". A null part
            // concatenates as empty but keeps its label, as in "кор. , ".
            var resultDeliveryAddress1 = "г. " + nCustomer.Address[0].City.Name + ", " +
                                         "ул. " + nCustomer.Address[0].Street.Name + ", " +
                                         "д. " + nCustomer.Address[0].House + ", " +
                                         "кор. " + nCustomer.Address[0].Building + ", " +
                                         "кв. " + nCustomer.Address[0].Flat + ", " +
                                         "под. " + nCustomer.Address[0].Entrance + ", " +
                                         "эт. " + nCustomer.Address[0].Floor + ", " +
                                         "домофон " + nCustomer.Address[0].Doorphone;
            var resultDeliveryAddress2 = "г. " + nCustomer.Address[1].City.Name + ", " +
                                         "ул. " + nCustomer.Address[1].Street.Name + ", " +
                                         "д. " + nCustomer.Address[1].House + ", " +
                                         "кор. " + nCustomer.Address[1].Building + ", " +
                                         "кв. " + nCustomer.Address[1].Flat + ", " +
                                         "под. " + nCustomer.Address[1].Entrance + ", " +
                                         "эт. " + nCustomer.Address[1].Floor + ", " +
                                         "домофон " + nCustomer.Address[1].Doorphone;
            // Order matters: the first list entry must match address 0 and the second must match
            // address 1.
            Assert.AreEqual(
                resultDeliveryAddress1,
                viewSelectAddress.lstItems.Items[0].DisplayName,
                "Проверяем 1й адрес");
            Assert.AreEqual(
                resultDeliveryAddress2,
                viewSelectAddress.lstItems.Items[1].DisplayName,
                "Проверяем 2й адрес");
            // The picker is closed without choosing an entry, and SaveDelivery is then called with
            // false, unlike in the first two tests.
            viewSelectAddress.btnCancel.Click();
            viewDelivery.SaveDelivery(false);
            #endregion Создаем доставку, клиент подгружается из офиса
            // After the save the order is reopened for sending and again for closing, each time by
            // its number.
            deliveriesListView.OpenDelivery(deliveryNumber);
            viewDelivery.SendDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            viewDelivery.CloseDelivery(ViewManager.WaitForNavigate<IDeliveryOrderClosedView>());
            // Second order: the customer and address checks repeat against the same test data and
            // the strings built above.
            viewDelivery = deliveriesListView.CreateDelivery(query, new[] { nProduct });
            delivery = viewDelivery.Model.Delivery;
            viewDelivery.OpenDeliveryDataTab();
            Assert.AreEqual(nCustomer.Name, delivery.Customer.Name);
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(0), delivery.Customer.Phones.ElementAt(0));
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(1), delivery.Customer.Phones.ElementAt(1));
            Assert.AreEqual(nCustomer.Surname, delivery.Customer.Surname);
            Assert.AreEqual(nCustomer.DeliveryClientCard, delivery.Customer.CardNumber);
            Assert.AreEqual(nCustomer.Other, delivery.Customer.Comments);
            Assert.AreEqual(nCustomer.BlackList, delivery.Customer.InBlackList);
            Assert.AreEqual(nCustomer.BlackListReason, delivery.Customer.BlackListReason);
            viewDelivery.btnCustomerAddressSelect.Click();
            viewSelectAddress = ViewManager.WaitForNavigate<IStringSearchCustomerAddressPopup>();
            Assert.AreEqual(
                resultDeliveryAddress1,
                viewSelectAddress.lstItems.Items[0].DisplayName,
                "Проверяем 1й адрес");
            Assert.AreEqual(
                resultDeliveryAddress2,
                viewSelectAddress.lstItems.Items[1].DisplayName,
                "Проверяем 2й адрес");
            viewSelectAddress.btnCancel.Click();
            // The picker is cancelled first, then the order, which brings up the save prompt that
            // is answered No.
            viewDelivery.btnCancel.Click();
            var messagePopup = ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.That(
                messagePopup.Model.Message.ToString(),
                Does.Contain("Сохранить изменения перед выходом?"),
                "Проверка текста сообщения-Сохранить изменения перед выходом?");
            messagePopup.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// 4252:CustomerFromOffice. Создание доставки на клиента, приехавшего из braratroOffice, все данные клиента максимальной длины
        /// </summary>
        [Test(Description = "Создание доставки на клиента, приехавшего из braratroOffice, все данные клиента максимальной длины")]
        public void DeliveryFindCustomer4()
        {
            // Customer whose fields are at maximum length and who carries high-risk status. The
            // order is created step by step rather than through CreateDelivery, because a warning
            // popup is awaited between picking the customer and reaching the edit view.
            CafeSession.OpenCafeSession(admin);
            var nCustomer = DeliveryClients.ClientWithLongData;
            var nProduct = NomenclatureItems.Borscht;
            var query = string.Concat(nCustomer.Name, " ", nCustomer.PhoneNumber.ElementAt(0));
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            #region Создаем доставку, клиент подгружается из офиса
            deliveriesListView.btnCreateCourierDelivery.Click();
            var clientSelectPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            clientSelectPopup.txtSearchString.Text = query;
            // Waits until the search shows exactly one entry, so the first entry clicked next is
            // the only one found.
            WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 1, "Ожидаем, пока найдётся нужный клиент", nameof(DeliveryFindCustomer4));
            clientSelectPopup.lstItems.Click(clientSelectPopup.lstItems.Items.ElementAt(0));
            clientSelectPopup.btnOk.Click();
            // Confirming the customer raises the high-risk warning, and both of its buttons must
            // be active.
            var warningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
            Assert.True(warningPopup.btnCancel.IsActive, "Кнопка Отмена активна.");
            Assert.True(warningPopup.btnOk.IsActive, "Кнопка ОК активна.");
            // The expected text wraps surname then name in guillemets, so surname S and name N
            // give: Клиент «S N» находится в статусе "высокий риск".
            var msgCustomerInBlackList = "Клиент «" + nCustomer.Surname + " " + nCustomer.Name + "» находится в статусе \"высокий риск\".";
            Assert.That(warningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList),
                "Проверка текста сообщения");
            // OK on the warning continues to the edit view awaited next.
            warningPopup.btnOk.Click();
            #region Проверка данных клиента после создания доставки(доставку не бьем, так как ниже еще проверки нужны)
            // The edit view is reached only after the warning is confirmed; model and number are
            // read from it.
            var viewDelivery = ViewManager.WaitForNavigate<IDeliveryEditView>();
            var delivery = viewDelivery.Model.Delivery;
            var deliveryNumber = viewDelivery.Model.Number;
            viewDelivery.OpenDeliveryDataTab();
            Assert.AreEqual(nCustomer.Name, delivery.Customer.Name);
            Assert.AreEqual(nCustomer.Surname, delivery.Customer.Surname);
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(0), delivery.Customer.Phones.ElementAt(0));
            // The loaded customer must have exactly one phone.
            Assert.AreEqual(1, delivery.Customer.Phones.Count);
            Assert.AreEqual(nCustomer.DeliveryClientCard, delivery.Customer.CardNumber);
            Assert.AreEqual(nCustomer.Other, delivery.Customer.Comments);
            Assert.AreEqual(nCustomer.BlackList, delivery.Customer.InBlackList);
            Assert.AreEqual(nCustomer.BlackListReason, delivery.Customer.BlackListReason);
            viewDelivery.btnCustomerAddressSelect.Click();
            var viewSelectAddress = ViewManager.WaitForNavigate<IStringSearchCustomerAddressPopup>();
            var resultDeliveryAddress1 = "г. " + nCustomer.Address[0].City.Name + ", " +
                                         "ул. " + nCustomer.Address[0].Street.Name + ", " +
                                         "д. " + nCustomer.Address[0].House + ", " +
                                         "кор. " + nCustomer.Address[0].Building + ", " +
                                         "кв. " + nCustomer.Address[0].Flat + ", " +
                                         "под. " + nCustomer.Address[0].Entrance + ", " +
                                         "эт. " + nCustomer.Address[0].Floor + ", " +
                                         "домофон " + nCustomer.Address[0].Doorphone;
            Assert.AreEqual(
                resultDeliveryAddress1,
                viewSelectAddress.lstItems.Items[0].DisplayName,
                "Проверяем 1й адрес");
            // Only one stored address is expected in the picker.
            Assert.AreEqual(
                viewSelectAddress.lstItems.Items.Count,
                1);
            viewSelectAddress.btnCancel.Click();
            // Products are added only after the customer checks. Applying the order raises the
            // same high-risk warning again, and its OK returns to the list.
            viewDelivery.AddProducts(new[] { nProduct });
            viewDelivery.btnApplyOpened.Click();
            var warningPopup2 = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
            Assert.That(warningPopup2.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList),
                "Проверка текста сообщения");
            warningPopup2.btnOk.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            #endregion Проверка данных клиента после создания доставки(доставку не бьем, так как ниже еще проверки нужны)
            #endregion Создаем доставку, клиент подгружается из офиса
            // The order is printed, sent and closed, each step after reopening it by number from
            // the same list view.
            deliveriesListView.OpenDelivery(deliveryNumber);
            viewDelivery.PrintDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            viewDelivery.SendDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            viewDelivery.CloseDelivery(ViewManager.WaitForNavigate<IDeliveryOrderClosedView>());
            #region Проверка данных клиента во 2ом заказе
            // A fresh navigation to the list comes before the second order, and the customer is
            // picked through the same search and warning steps as before.
            ViewManager.ForceNavigateToDeliveriesListView().btnCreateCourierDelivery.Click();
            clientSelectPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            clientSelectPopup.txtSearchString.Text = query;
            WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 1, "Ожидаем, пока найдётся нужный клиент", nameof(DeliveryFindCustomer4));
            clientSelectPopup.lstItems.Click(clientSelectPopup.lstItems.Items.ElementAt(0));
            clientSelectPopup.btnOk.Click();
            warningPopup = ViewManager.WaitForNavigate<ICustomerInBlackListWarningPopup>();
            Assert.That(warningPopup.lblWarningMessage.Text.ToString(), Does.Contain(msgCustomerInBlackList),
                "Проверка текста сообщения");
            warningPopup.btnOk.Click();
            // The second order's view and model replace the first ones, so the checks below read
            // the new order.
            viewDelivery = ViewManager.WaitForNavigate<IDeliveryEditView>();
            delivery = viewDelivery.Model.Delivery;
            deliveryNumber = viewDelivery.Model.Number;
            viewDelivery.OpenDeliveryDataTab();
            Assert.AreEqual(nCustomer.Name, delivery.Customer.Name);
            Assert.AreEqual(nCustomer.PhoneNumber.ElementAt(0), delivery.Customer.Phones.ElementAt(0));
            Assert.AreEqual(nCustomer.Surname, delivery.Customer.Surname);
            Assert.AreEqual(nCustomer.DeliveryClientCard, delivery.Customer.CardNumber);
            Assert.AreEqual(nCustomer.Other, delivery.Customer.Comments);
            Assert.AreEqual(nCustomer.BlackList, delivery.Customer.InBlackList);
            Assert.AreEqual(nCustomer.BlackListReason, delivery.Customer.BlackListReason);
            viewDelivery.btnCustomerAddressSelect.Click();
            viewSelectAddress = ViewManager.WaitForNavigate<IStringSearchCustomerAddressPopup>();
            Assert.AreEqual(
                resultDeliveryAddress1,
                viewSelectAddress.lstItems.Items[0].DisplayName,
                "Проверяем 1й адрес");
            viewSelectAddress.btnCancel.Click();
            // The second order is left without saving, as in the other tests.
            viewDelivery.btnCancel.Click();
            var messagePopup = ViewManager.WaitForNavigate<IMessagePopup>();
            Assert.That(
                messagePopup.Model.Message.ToString(),
                Does.Contain("Сохранить изменения перед выходом?"),
                "Проверка текста сообщения-Сохранить изменения перед выходом?");
            messagePopup.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            #endregion Проверка данных клиента во 2ом заказе
        }

        /// <summary>
        /// 4253:CustomerFromOffice. Проверка что удаленный клиент не отображается во фронте
        /// </summary>
        [Test(Description = "Проверка что удаленный клиент не отображается во фронте")]
        public void DeliveryFindDeletedCusomer()
        {
            // A deleted customer must not be found: the search must return no entries, OK must
            // stay inactive, and Cancel returns to the list without creating an order.
            CafeSession.OpenCafeSession(admin);
            var nCustomer = DeliveryClients.DeletedClient;
            var nProduct = NomenclatureItems.Borscht;
            var query = string.Concat(nCustomer.Name, " ", nCustomer.PhoneNumber.ElementAt(0));
            #region Создаем доставку, клиент подгружается из офиса
            ViewManager.ForceNavigateToDeliveriesListView().btnCreateCourierDelivery.Click();
            var clientSelectPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            clientSelectPopup.txtSearchString.Text = query;
            // The wait condition is an empty list, the reverse of the one-entry wait in the fourth
            // test.
            WaitHelper.WaitForState(() => clientSelectPopup.lstItems.Items.Count == 0, "Ожидаем, пока будет пустой результат поиска", nameof(DeliveryFindDeletedCusomer));
            // With nothing selectable, OK must be inactive, so no order can be created for this
            // customer.
            Assert.False(clientSelectPopup.btnOk.IsActive, "Кнопка ОК неактивна.");
            clientSelectPopup.btnCancel.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            #endregion Создаем доставку, клиент подгружается из офиса
        }
    }
}
