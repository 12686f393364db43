/*
 * Drives the cafe front end through delivery creation to check how search text becomes the new
 * delivery's customer name and phone. Each test opens a cafe session as the admin, goes to the
 * deliveries list, clears the keyboard checkbox and creates a courier delivery by typing into the
 * customer search popup. It then creates a second delivery with the text typed in the list's own
 * search box, and asserts that the popup arrives prefilled. Letters go to the name field with each
 * word capitalised and the phone set to "+7". Digits go to the phone field, formatted, with the
 * name left empty. View objects fetched once (popup, edit form, message popup) are reused after
 * later navigations, and each saved order is finally closed, paid or returned.
 */
using System;
using System.Linq;
using NUnit.Framework;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// Тесты для функционала  "RMS-34215 Доработать поиск при вводе без +7. На превших 3-х цифрах выбирать город из БД"
    ///  RMS-34332 Подстановка в окно создания доставки значения из поисковой строки
    /// </summary>
    public class DeliverySearchText : AutotestBase
    {
        /// <summary>
        /// Shared login for every test: each scenario starts by opening a cafe session as this user
        /// before any navigation.
        /// </summary>
        private readonly User admin = Users.Admin;

        /// <summary>
        /// Mixed search "92745 Екатерина" must land unchanged in the name field while the phone
        /// shows only "+7". The delivery is then saved, sent and closed. A second, self-service
        /// round repeats this with the text typed in the list search box.
        /// </summary>
        [Test(Description = "Подстановка текста (цифры+буквы) в поиске при создании доставки")]
        public void DeliverySearchMixedTextCreate()
        {
            // The session must be open before ForceNavigateToDeliveriesListView can reach the
            // deliveries list.
            CafeSession.OpenCafeSession(admin);
            var nomenclatureItems = NomenclatureItems.Buterbrod;
            // Digits followed by a word: the assertions expect the whole string, digits included,
            // in the name field rather than in the phone.
            var customerNameSearchString = "92745 Екатерина";

            // ForceNavigate returns the list view object, which is reused for every later list
            // action in this test, including OpenDelivery after saves.
            var deliveryForm = ViewManager.ForceNavigateToDeliveriesListView();
            // Unchecking the keyboard box before any typing; every test does this right after
            // navigating.
            deliveryForm.chkKeyboard.IsChecked = false;
            // Empty list search means the popup opens blank, so this round tests text typed in the
            // popup itself rather than text carried over from the list.
            deliveryForm.txtSearchString.Text = string.Empty;
            deliveryForm.btnCreateCourierDelivery.Click();
            // WaitForNavigate blocks until the popup is the current view and returns it; the same
            // reference is clicked again in the second round.
            var customerPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            customerPopup.txtSearchString.Text = customerNameSearchString;
            customerPopup.btnCreateNew.Click();
            var deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            // The model object is kept and read again after save, send and close, so the Customer
            // assertions below depend on it showing the stored state of this delivery.
            var model = deliveryEditForm.Model;
            // The number is taken before saving so the same delivery can be found and reopened
            // from the list later.
            var deliveryNumber = deliveryEditForm.Model.Number;
            // Customer fields are only reachable on the delivery data tab, so it is opened before
            // reading them.
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, customerNameSearchString, "Текст поиска подставился в поле Имя Отч");
            // With letters in the search text the phone gets only the country prefix "+7", not the
            // digits that were typed.
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, "+7", "Проверяем что в поле телефон подставился код города");
            // A bare "+7" is not a complete number (the short-number tests show Apply rejects an
            // incomplete phone), so a random phone is entered before saving.
            deliveryEditForm.txtCustomerPhone.Text = deliveryEditForm.GetRandomPhone();
            // A courier delivery needs an address; the self-service rounds below save without one.
            deliveryEditForm.SetRandomAddress();
            // Read back from the field after typing, so this holds the text as the form formatted
            // it; that is what the later assertions compare with.
            var deliveryCustomerPhone = deliveryEditForm.txtCustomerPhone.Text;
            deliveryEditForm.AddProducts(nomenclatureItems);
            deliveryEditForm.SaveDelivery();
            // Reopening by the number captured before saving.
            deliveryForm.OpenDelivery(deliveryNumber);
            Assert.AreEqual(model.Customer.Name, customerNameSearchString, "Текст поиска  = Имя Отч Клиента ");
            // The stored phone is parsed as a number and reformatted to match the form's display.
            // For example, "+79221111127" parses to 79221111127, and the eleven # placeholders
            // fill right to left to give "+7 922 111-11-27". A stored value with anything
            // double.Parse cannot read throws here instead of failing the assertion.
            Assert.AreEqual(string.Format("{0:+# ### ###-##-##}", double.Parse(model.Customer.Phones.ElementAt(0))), deliveryCustomerPhone, "Телефон клиента - тот что задан при создании доставки");
            // Sending moves the order on; reopening it afterwards leads to the closed-order view,
            // where CloseDelivery finishes it.
            deliveryEditForm.SendDelivery();
            deliveryForm.OpenDelivery(deliveryNumber);
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
            Assert.AreEqual(model.Customer.Name, customerNameSearchString, "Текст поиска  = Имя Отч Клиента ");
            // Same check after closing, so name and phone are still expected to match once the
            // order is finished.
            Assert.AreEqual(string.Format("{0:+# ### ###-##-##}", double.Parse(model.Customer.Phones.ElementAt(0))), deliveryCustomerPhone, "Телефон клиента - тот что задан при создании доставки");

            // Second round: the text now goes into the list search box and the self-service button
            // is used, so the popup must receive it.
            customerNameSearchString = "91745 Евгения";
            deliveryForm.txtSearchString.Text = customerNameSearchString;
            deliveryForm.btnCreateSelfServiceDelivery.Click();
            // The popup reached here must already contain the list search text, unchanged, before
            // anything is typed into it.
            Assert.AreEqual(ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text, customerNameSearchString,
                "Текст поиска подставился в поиск клиента");
            // The popup reference from the first round is reused, so the test relies on that view
            // object still addressing the popup shown now.
            customerPopup.btnCreateNew.Click();

            // Form, model and number are reassigned to the new delivery; the old ones describe the
            // order closed above.
            deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            model = deliveryEditForm.Model;
            deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, customerNameSearchString, "Текст поиска подставился в поле Имя Отч");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, "+7", "Проверяем что в поле телефон подставился код города");
            // Unlike the courier round, no address is set before saving this self-service
            // delivery.
            deliveryEditForm.txtCustomerPhone.Text = deliveryEditForm.GetRandomPhone();
            deliveryCustomerPhone = deliveryEditForm.txtCustomerPhone.Text;
            deliveryEditForm.AddProducts(nomenclatureItems);
            deliveryEditForm.SaveDelivery();

            // Waiting for the list first ensures the save has returned control to the list before
            // OpenDelivery is called.
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveryForm.OpenDelivery(deliveryNumber);
            Assert.AreEqual(model.Customer.Name, customerNameSearchString, "Текст поиска подставился в поле Имя Отч");
            // After reopening, the phone is read from btnCustomerPhoneSelect rather than the text
            // box, and must equal the formatted text captured before saving.
            Assert.AreEqual(deliveryEditForm.btnCustomerPhoneSelect.Text, deliveryCustomerPhone, "Телефон клиента - тот что задан при создании доставки");
            // Here CloseDelivery is called on the edit form directly, without a send step or the
            // closed-order view used in the courier round.
            deliveryEditForm.CloseDelivery();
            Assert.AreEqual(model.Customer.Name, customerNameSearchString, "Текст поиска  = Имя Отч Клиента ");
            Assert.AreEqual(string.Format("{0:+# ### ###-##-##}", double.Parse(model.Customer.Phones.ElementAt(0))), deliveryCustomerPhone, "Телефон клиента - тот что задан при создании доставки");
        }

        /// <summary>
        /// Lower-case letter-only search text must appear in the name field with each word
        /// capitalised. For example, "сидорова марина" becomes "Сидорова Марина", and the phone
        /// shows "+7". The steps otherwise mirror the mixed-text test: a courier delivery is saved,
        /// sent and closed, then a self-service one is saved and closed.
        /// </summary>
        [Test(Description = "Подстановка буквенного текста поиска при создании доставки")]
        public void DeliverySearchTextCreate()
        {
            CafeSession.OpenCafeSession(admin);

            var deliveryForm = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryForm.chkKeyboard.IsChecked = false;
            var nomenclatureItems = NomenclatureItems.Buterbrod;
            var customerNameSearchString = "сидорова марина";
            // Expected form of the name after substitution: same words, first letter of each
            // upper-cased; both the field and the saved customer are compared with this, not with
            // the typed text.
            var expectedCustomerName = "Сидорова Марина";
            deliveryForm.txtSearchString.Text = string.Empty;
            deliveryForm.btnCreateCourierDelivery.Click();
            var customerPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            customerPopup.txtSearchString.Text = customerNameSearchString;
            customerPopup.btnCreateNew.Click();
            var deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            var model = deliveryEditForm.Model;
            var deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            // The name field holds the capitalised form, so the conversion happens when the
            // delivery form is filled, before any save.
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, expectedCustomerName, "Текст поиска подставился в поле Имя Отч");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, "+7", "Проверяем что в поле телефон подставился код города");

            deliveryEditForm.txtCustomerPhone.Text = deliveryEditForm.GetRandomPhone();
            deliveryEditForm.SetRandomAddress();
            var deliveryCustomerPhone = deliveryEditForm.txtCustomerPhone.Text;
            deliveryEditForm.AddProducts(nomenclatureItems);
            // Unlike the mixed-text test, the list view is awaited explicitly after this save
            // before reopening.
            deliveryEditForm.SaveDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveryForm.OpenDelivery(deliveryNumber);
            // The saved customer name must keep the capitalised form, not revert to the lower-case
            // search text.
            Assert.AreEqual(model.Customer.Name, expectedCustomerName, "Текст поиска подставился в поле Имя Отч");
            // Same phone reformatting as in the mixed test: stored digits are parsed and rendered
            // as "+# ### ###-##-##" to compare with the captured field text.
            Assert.AreEqual(string.Format("{0:+# ### ###-##-##}", double.Parse(model.Customer.Phones.ElementAt(0))), deliveryCustomerPhone, "Телефон клиента - тот что задан при созданиии доставки");

            deliveryEditForm.SendDelivery();
            deliveryForm.OpenDelivery(deliveryNumber);
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
            Assert.AreEqual(model.Customer.Name, expectedCustomerName, "Текст поиска  = Имя Отч Клиента ");
            Assert.AreEqual(string.Format("{0:+# ### ###-##-##}", double.Parse(model.Customer.Phones.ElementAt(0))), deliveryCustomerPhone, "Телефон клиента - тот что задан при создании доставки");

            // Second pair of typed and expected names for the self-service round, following the
            // same lower-to-capitalised rule: "иванова карина" to "Иванова Карина".
            customerNameSearchString = "иванова карина";
            expectedCustomerName = "Иванова Карина";
            deliveryForm.txtSearchString.Text = customerNameSearchString;
            deliveryForm.btnCreateSelfServiceDelivery.Click();
            // The list search text must reach the popup exactly as typed, lower case, since
            // capitalisation only applies in the delivery form.
            Assert.AreEqual(ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text, customerNameSearchString,
                "Текст поиска подставился в поиск клиента");
            customerPopup.btnCreateNew.Click();

            deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            model = deliveryEditForm.Model;
            deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, expectedCustomerName, "Текст поиска подставился в поле Имя Отч");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, "+7", "Проверяем что в поле телефон подставился код города");

            deliveryEditForm.txtCustomerPhone.Text = deliveryEditForm.GetRandomPhone();
            deliveryCustomerPhone = deliveryEditForm.txtCustomerPhone.Text;
            deliveryEditForm.AddProducts(nomenclatureItems);
            deliveryEditForm.SaveDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveryForm.OpenDelivery(deliveryNumber);
            Assert.AreEqual(model.Customer.Name, expectedCustomerName, "Текст поиска подставился в поле Имя Отч");
            // Phone shown on btnCustomerPhoneSelect after reopening must equal the random phone
            // typed before saving.
            Assert.AreEqual(deliveryEditForm.btnCustomerPhoneSelect.Text, deliveryCustomerPhone, "Телефон клиента - тот что задан при создании доставки");
            deliveryEditForm.CloseDelivery();
            Assert.AreEqual(model.Customer.Name, expectedCustomerName, "Текст поиска  = Имя Отч Клиента ");
            Assert.AreEqual(string.Format("{0:+# ### ###-##-##}", double.Parse(model.Customer.Phones.ElementAt(0))), deliveryCustomerPhone, "Телефон клиента - тот что задан при создании доставки");
        }

        /// <summary>
        /// Digit search starting with 8 is treated as a phone: the name stays empty and the phone
        /// field shows the number with +7 in place of the leading 8. It is stored as "+7" plus the
        /// ten remaining digits. The self-service round ends by paying the order after closing it.
        /// </summary>
        [Test(Description = "Подстановка цифрового текста поиска (телефон через 8) при создании доставки")]
        public void DeliverySearchNumber8Create()
        {
            CafeSession.OpenCafeSession(admin);

            var deliveryForm = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryForm.chkKeyboard.IsChecked = false;
            var nomenclatureItems = NomenclatureItems.Shashlik;
            // Three forms of one number: as typed ("89221111127"), as displayed ("+7 922
            // 111-11-27") and as stored ("+79221111127"); the leading 8 becomes +7 in both derived
            // forms.
            var customerNameSearchString = "89221111127";
            var customerPhone = "+7 922 111-11-27";
            var saveCustomerPhone = "+79221111127";
            deliveryForm.txtSearchString.Text = string.Empty;
            deliveryForm.btnCreateCourierDelivery.Click();
            var customerPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            customerPopup.txtSearchString.Text = customerNameSearchString;
            customerPopup.btnCreateNew.Click();

            var deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            var model = deliveryEditForm.Model;
            var deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            // An all-digit search fills no name, so the field is expected to be empty.
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Проверяем Имя Отч - пустое");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, customerPhone, "Проверяем что в поле телефон подставился текст поиска");
            // A Guid suffix gives each run a distinct customer name; the name is required here
            // because the search text went to the phone.
            deliveryEditForm.txtCustomerName.Text = "Test " + Guid.NewGuid();
            deliveryEditForm.SetRandomAddress();
            // Captured after typing so later assertions compare with what the field actually held.
            var customerName = deliveryEditForm.txtCustomerName.Text;

            deliveryEditForm.AddProducts(nomenclatureItems);
            deliveryEditForm.SaveDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveryForm.OpenDelivery(deliveryNumber);

            // Reopening returns to the first tab, so the data tab is opened again before reading
            // name and phone.
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, customerName, "В поле Имя Отч - значение заданное при создании доставки");
            // The formatted phone must survive saving and reopening unchanged, now shown on the
            // select button.
            Assert.AreEqual(deliveryEditForm.btnCustomerPhoneSelect.Text, customerPhone, "Проверяем что в поле телефон подставился текст поиска");

            deliveryEditForm.SendDelivery();
            deliveryForm.OpenDelivery(deliveryNumber);
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
            Assert.AreEqual(model.Customer.Name, customerName, "В поле Имя Отч - значение заданное при создании доставки");
            // The stored phone is compared raw, without reformatting: "+79221111127", no spaces or
            // hyphens.
            Assert.AreEqual(model.Customer.Phones.ElementAt(0), saveCustomerPhone, "Проверяем что в поле телефон подставился текст поиска");

            // Second number follows the same rule: "89231111128" is displayed as "+7 923
            // 111-11-28" and stored as "+79231111128".
            customerNameSearchString = "89231111128";
            customerPhone = "+7 923 111-11-28";
            saveCustomerPhone = "+79231111128";

            deliveryForm.txtSearchString.Text = customerNameSearchString;
            deliveryForm.btnCreateSelfServiceDelivery.Click();
            Assert.AreEqual(ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text, customerNameSearchString,
                "Текст поиска подставился в поиск клиента");
            customerPopup.btnCreateNew.Click();

            deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            model = deliveryEditForm.Model;
            deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();

            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Поле Имя Отч - пустое");
            // Phone typed via the list search box gets the same 8-to-+7 conversion as one typed in
            // the popup.
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, customerPhone, "Проверяем что в поле телефон текст поиска, телефон стал через +7");
            deliveryEditForm.txtCustomerName.Text = "Test " + Guid.NewGuid();
            customerName = deliveryEditForm.txtCustomerName.Text;
            deliveryEditForm.AddProducts(nomenclatureItems);

            deliveryEditForm.SaveDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveryForm.OpenDelivery(deliveryNumber);
            deliveryEditForm.OpenDeliveryDataTab();

            Assert.AreEqual(model.Customer.Name, customerName, "Имя Отч Клиента ");
            Assert.AreEqual(deliveryEditForm.btnCustomerPhoneSelect.Text, customerPhone, "Проверяем что в поле телефон текст поиска, телефон стал через +7");

            deliveryEditForm.CloseDelivery();
            // Closing this self-service order opens the payment view, and PayOrderFast settles it
            // for the item's price; the final assertions read the model after payment.
            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(true, nomenclatureItems.Price);
            Assert.AreEqual(model.Customer.Name, customerName, "Имя Отч Клиента");
            Assert.AreEqual(model.Customer.Phones.ElementAt(0), saveCustomerPhone, "Проверяем что в поле телефон текст поиска, телефон стал через + 7");
        }

        /// <summary>
        /// Digit search already starting with "+7" must go to the phone field, formatted for
        /// display and stored exactly as typed. The name is empty until filled in. The courier
        /// order is sent and closed; the self-service one is closed and paid.
        /// </summary>
        [Test(Description = "Подстановка цифрового текста поиска (телефон через +7) при создании доставки")]
        public void DeliverySearchNumberPlus_7Create()
        {
            CafeSession.OpenCafeSession(admin);

            var deliveryForm = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryForm.chkKeyboard.IsChecked = false;
            var nomenclatureItems = NomenclatureItems.Shashlik;
            var customerNameSearchString = "+79111111127";
            // Display form of "+79111111127": country code, three-digit group, then 3-2-2 digits
            // separated by hyphens.
            var customerPhone = "+7 911 111-11-27";
            deliveryForm.txtSearchString.Text = string.Empty;
            deliveryForm.btnCreateCourierDelivery.Click();
            var customerPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            customerPopup.txtSearchString.Text = customerNameSearchString;
            customerPopup.btnCreateNew.Click();

            var deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            var model = deliveryEditForm.Model;
            var deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Проверяем Имя Отч - пустое");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, customerPhone, "Проверяем что в поле телефон подставился текст поиска");
            deliveryEditForm.txtCustomerName.Text = "Test " + Guid.NewGuid();
            deliveryEditForm.SetRandomAddress();
            var customerName = deliveryEditForm.txtCustomerName.Text;
            deliveryEditForm.AddProducts(nomenclatureItems);

            deliveryEditForm.SaveDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveryForm.OpenDelivery(deliveryNumber);
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, customerName, "В поле Имя Отч - значение заданное при создании доставки");
            Assert.AreEqual(deliveryEditForm.btnCustomerPhoneSelect.Text, customerPhone, "В поле телефон подставился текст поиска");

            deliveryEditForm.SendDelivery();
            deliveryForm.OpenDelivery(deliveryNumber);
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CloseDelivery();
            Assert.AreEqual(model.Customer.Name, customerName, "Текст поиска  = Имя Отч Клиента ");
            // The stored phone equals the raw search text, so a number already in +7 form is saved
            // without change.
            Assert.AreEqual(model.Customer.Phones.ElementAt(0), customerNameSearchString, "В поле телефон подставился текст поиска");

            // The second round uses another +7 number of the same shape; no separate stored form
            // is kept because the search text is itself the stored value.
            customerNameSearchString = "+79111111128";
            customerPhone = "+7 911 111-11-28";

            deliveryForm.txtSearchString.Text = customerNameSearchString;
            deliveryForm.btnCreateSelfServiceDelivery.Click();
            Assert.AreEqual(ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text, customerNameSearchString,
                "Текст поиска подставился в поиск клиента");
            customerPopup.btnCreateNew.Click();

            deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            model = deliveryEditForm.Model;
            deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();

            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Поле Имя Отч - пустое");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, customerPhone, "В поле телефон подставился текст поиска");
            deliveryEditForm.txtCustomerName.Text = "Test " + Guid.NewGuid();
            customerName = deliveryEditForm.txtCustomerName.Text;
            deliveryEditForm.AddProducts(nomenclatureItems);

            deliveryEditForm.SaveDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveryForm.OpenDelivery(deliveryNumber);
            deliveryEditForm.OpenDeliveryDataTab();

            Assert.AreEqual(model.Customer.Name, customerName, "В поле Имя Отч - значение заданное при создании доставки");
            Assert.AreEqual(deliveryEditForm.btnCustomerPhoneSelect.Text, customerPhone, "В поле телефон подставился текст поиска");

            deliveryEditForm.CloseDelivery();

            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(true, nomenclatureItems.Price);
            Assert.AreEqual(model.Customer.Name, customerName, "В поле Имя Отч - значение заданное при создании доставки");
            // After payment the stored phone is still expected to match the typed "+79111111128"
            // character for character.
            Assert.AreEqual(model.Customer.Phones.ElementAt(0), customerNameSearchString, "В поле телефон подставился текст поиска");
        }

        /// <summary>
        /// Four searches, each cancelled without saving, check only what the form is filled with.
        /// "текст поиска" becomes name "Текст Поиска" with phone "+7". A 50-character sentence is
        /// capitalised word by word. "9812" becomes phone "9-8-12". "3423" typed in the list box
        /// becomes "3-4-23". Each cancel must raise the save-changes prompt, answered No.
        /// </summary>
        [Test(Description = "Использование текст поиска при создании доставки RMS-34332 и RMS-34215")]
        public void DeliverySearchWithoutCreate()
        {
            CafeSession.OpenCafeSession(admin);

            var deliveryForm = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryForm.chkKeyboard.IsChecked = false;
            deliveryForm.txtSearchString.Text = string.Empty;
            deliveryForm.btnCreateCourierDelivery.Click();

            var customerPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            // Text typed in the popup, because the list search box was cleared above.
            customerPopup.txtSearchString.Text = "текст поиска";
            customerPopup.btnCreateNew.Click();

            var deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, "Текст Поиска", "текст поиска подставился в Имя Отч");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, "+7", "в поле телефон подставился код страны");
            // Cancelling a filled, unsaved form must bring up a confirmation popup before leaving.
            deliveryEditForm.btnCancel.Click();
            var messageForm = ViewManager.WaitForNavigate<IMessagePopup>();
            StringAssert.Contains("Сохранить изменения перед выходом?", messageForm.Model.Message
                , "Проверка текста сообщения-Сохранить изменения перед выходом?");
            // Answering No discards the new delivery and returns to the list, where the search box
            // is cleared for the next case.
            messageForm.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>().txtSearchString.Text = string.Empty;

            // Exactly 50 characters, the longest case tried. Every word gets a capital first
            // letter, including the single-letter "в", while "50" is left as is.
            var searchString = "текст длиной в 50 символов текст длиной в 50 симво";
            var expectedCustomerName = "Текст Длиной В 50 Символов Текст Длиной В 50 Симво";
            deliveryForm.txtSearchString.Text = searchString;
            deliveryForm.btnCreateCourierDelivery.Click();
            // This time the text comes from the list search box and must reach the popup
            // unchanged.
            Assert.AreEqual(ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text, searchString,
                "Текст поиска подставился в поиск клиента");
            customerPopup.btnCreateNew.Click();
            // The edit form reference from the first case is reused to read the fields of this
            // newly opened form.
            ViewManager.WaitForNavigate<IDeliveryEditView>().OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, expectedCustomerName, "в Поле Имя Отч подставился текст поиска");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, "+7", "В поле телефон код страны");
            deliveryEditForm.btnCancel.Click();
            ViewManager.WaitForNavigate<IMessagePopup>();
            // The message popup reference from the first case is reused to read this prompt's text
            // and click No.
            StringAssert.Contains("Сохранить изменения перед выходом?", messageForm.Model.Message
                , "Проверка текста сообщения-Сохранить изменения перед выходом?");
            messageForm.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>().txtSearchString.Text = string.Empty;


            // Here the list box is cleared and the four digits are typed into the popup instead,
            // covering the popup path for short numbers.
            searchString = "9812";
            deliveryForm.txtSearchString.Text = string.Empty;
            deliveryForm.btnCreateCourierDelivery.Click();
            ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text = searchString;

            customerPopup.btnCreateNew.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>().OpenDeliveryDataTab();
            // Four digits count as a phone, so the name stays empty.
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Имя Отч пустое");
            // The four digits are expected as "9-8-12": a one-digit, one-digit and two-digit group
            // joined by hyphens, not prefixed with +7.
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, "9-8-12", "в поле телефон подставился текст поиска");
            deliveryEditForm.btnCancel.Click();
            ViewManager.WaitForNavigate<IMessagePopup>();
            StringAssert.Contains("Сохранить изменения перед выходом?", messageForm.Model.Message
                , "Проверка текста сообщения-Сохранить изменения перед выходом?");
            messageForm.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>().txtSearchString.Text = string.Empty;

            // Second short number goes through the list search box; the same grouping gives
            // "3-4-23".
            searchString = "3423";
            deliveryForm.txtSearchString.Text = searchString;
            deliveryForm.btnCreateCourierDelivery.Click();
            ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            Assert.AreEqual(ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text, searchString,
                "Текст поиска подставился в поиск клиента");
            customerPopup.btnCreateNew.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>().OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Имя Отч пустое");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, "3-4-23", "в поле телефон подставился текст поиска");
            deliveryEditForm.btnCancel.Click();
            ViewManager.WaitForNavigate<IMessagePopup>();
            StringAssert.Contains("Сохранить изменения перед выходом?", messageForm.Model.Message
                , "Проверка текста сообщения-Сохранить изменения перед выходом?");
            messageForm.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>().txtSearchString.Text = string.Empty;
        }


        /// <summary>
        /// A seven-digit search ("5541261") fills the phone as "554-12-61", but that phone alone
        /// does not let the order be applied. The first apply reports missing required fields, and
        /// OK returns to the delivery screen. The second apply asks for a phone in full format.
        /// Only after a random phone is entered does apply succeed, and the order is then returned
        /// as not printed. A self-service round repeats the sequence.
        /// </summary>
        [Test(Description = "Подстановка короткого цифрового текста поиска при создании доставки")]
        public void DeliverySearchShortNumberCreate()
        {
            CafeSession.OpenCafeSession(admin);

            var deliveryForm = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryForm.chkKeyboard.IsChecked = false;
            var nomenclatureItems = NomenclatureItems.Shashlik;
            var nomenclatureItems2 = NomenclatureItems.Hamburger;
            deliveryForm.txtSearchString.Text = string.Empty;
            var customerNameSearchString = "5541261";
            // Display form of seven digits: 3-2-2 digits with hyphens and no country code.
            var customerPhone = "554-12-61";
            deliveryForm.btnCreateCourierDelivery.Click();
            var customerPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            customerPopup.txtSearchString.Text = customerNameSearchString;
            customerPopup.btnCreateNew.Click();

            var deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            var deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Проверяем Имя Отч - пустое");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, customerPhone, "Проверяем что в поле телефон подставился текст поиска");

            deliveryEditForm.txtCustomerName.Text = "Test " + Guid.NewGuid();
            // The address is given explicitly (street, house and two more values) so that the
            // later rejections come from the phone rather than a missing address.
            deliveryEditForm.FillDeliveryAddressInfo(Streets.LeninaMoscow.Name, "32", "12", "23");
            // Two items are added; both are passed again in the second round.
            deliveryEditForm.AddProducts(nomenclatureItems, nomenclatureItems2);
            // First apply attempt; the popup it raises offers to go to the delivery screen, and
            // its assertion checks that wording.
            deliveryEditForm.btnApplyOpened.Click();
            var messageForm = ViewManager.WaitForNavigate<IMessagePopup>();
            StringAssert.Contains("Не заполнены обязательные поля доставки. Перейти на экран доставки?", messageForm.Model.Message,
                "Проверка текста сообщения-Введите телефон в правильном формате");
            // OK leads back to the delivery screen, where btnApply is pressed again.
            messageForm.btnOK.Click();
            deliveryEditForm.btnApply.Click();
            messageForm = ViewManager.WaitForNavigate<IMessagePopup>();
            // The expected message has a Windows line break between the request and the example
            // number, so the match needs the exact "\r\n".
            StringAssert.Contains("Введите телефон в правильном формате\r\n(например: 89991112233).", messageForm.Model.Message,
                "Проверка текста сообщения-Введите телефон в правильном формате");
            messageForm.btnOK.Click();
            // A full random phone replaces the seven-digit one; after this, apply must go through
            // without another popup.
            deliveryEditForm.txtCustomerPhone.Text = deliveryEditForm.GetRandomPhone();
            deliveryEditForm.btnApply.Click();

            deliveryForm.OpenDelivery(deliveryNumber);
            // The applied order is reopened and returned as not printed, so it does not stay open
            // after the test.
            deliveryEditForm.ReturnNotPrintedOrder();

            // Second short number for the self-service round, with its expected display
            // "556-11-02".
            customerNameSearchString = "5561102";
            customerPhone = "556-11-02";
            deliveryForm.txtSearchString.Text = customerNameSearchString;

            deliveryForm.btnCreateSelfServiceDelivery.Click();
            Assert.AreEqual(ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text, customerNameSearchString,
                "Текст поиска подставился в поиск клиента");
            customerPopup.btnCreateNew.Click();

            deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Поле Имя Отч - пустое");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, customerPhone, "В поле телефон подставился текст поиска");
            deliveryEditForm.txtCustomerName.Text = "Test " + Guid.NewGuid();
            deliveryEditForm.AddProducts(nomenclatureItems, nomenclatureItems2);
            // With no address set in this self-service round, the same two popups and messages are
            // still expected.
            deliveryEditForm.btnApplyOpened.Click();
            messageForm = ViewManager.WaitForNavigate<IMessagePopup>();
            StringAssert.Contains("Не заполнены обязательные поля доставки. Перейти на экран доставки?", messageForm.Model.Message,
                "Проверка текста сообщения-Не заполнены обяз-е поля.Перейти на экран доставки?");
            messageForm.btnOK.Click();
            deliveryEditForm.btnApply.Click();
            messageForm = ViewManager.WaitForNavigate<IMessagePopup>();
            StringAssert.Contains("Введите телефон в правильном формате\r\n(например: 89991112233).", messageForm.Model.Message,
                "Проверка текста сообщения-Введите телефон в правильном формате");
            messageForm.btnOK.Click();
            deliveryEditForm.txtCustomerPhone.Text = deliveryEditForm.GetRandomPhone();
            deliveryEditForm.btnApply.Click();

            deliveryForm.OpenDelivery(deliveryNumber);
            deliveryEditForm.ReturnNotPrintedOrder();
            // Waiting for the list confirms the return finished before the test ends.
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Seven-digit search numbers are displayed as 3-2-2 groups but stored with a prefix added.
        /// "5671567" is shown as "567-15-67" and saved as "+78435671567", with "+7843" in front of
        /// the typed digits. The first order uses a street newly created in Cities.Kazan, and the
        /// second reuses that street. Both orders are returned as not printed.
        /// </summary>
        [Test(Description = "Подстановка короткого цифрового текста поиска при создании доставки с добавлением кода города")]
        public void DeliverySearchShortNumberAddCodeCreate()
        {
            CafeSession.OpenCafeSession(admin);

            var deliveryForm = ViewManager.ForceNavigateToDeliveriesListView();
            deliveryForm.chkKeyboard.IsChecked = false;
            var nomenclatureItems = NomenclatureItems.Shashlik;
            deliveryForm.txtSearchString.Text = string.Empty;
            var customerNameSearchString = "5671567";
            var customerPhone = "567-15-67";
            // Stored form expected after saving: "+7843" followed by the seven digits exactly as
            // typed.
            var savePhone = "+78435671567";

            deliveryForm.btnCreateCourierDelivery.Click();
            var customerPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            customerPopup.txtSearchString.Text = customerNameSearchString;
            customerPopup.btnCreateNew.Click();

            var deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            var model = deliveryEditForm.Model;
            var deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Проверяем Имя Отч - пустое");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, customerPhone, "Проверяем что в поле телефон подставился текст поиска");

            deliveryEditForm.txtCustomerName.Text = "Test " + Guid.NewGuid();
            // A Guid suffix makes the street name new on each run so CreateNewStreet has no
            // existing street to clash with.
            var streetName = "Мусина" + Guid.NewGuid();
            // The street is created under Cities.Kazan and becomes the address for this delivery;
            // only the house is filled separately.
            deliveryEditForm.CreateNewStreet(streetName, Cities.Kazan.Name);
            deliveryEditForm.txtHouse.Text = "23";
            // Captured after typing so it matches what the form holds when the order is saved.
            var customerName = deliveryEditForm.txtCustomerName.Text;

            deliveryEditForm.AddProducts(nomenclatureItems);

            deliveryEditForm.SaveDelivery();

            // Asserted right after saving, without reopening, from the model captured when the
            // form opened.
            Assert.AreEqual(model.Customer.Name, customerName, "В поле Имя Отч - значение заданное при создании доставки");
            // The stored phone must carry the "+7843" prefix even though the form showed only the
            // seven typed digits.
            Assert.AreEqual(model.Customer.Phones.ElementAt(0), savePhone, "В поле телефон подставился текст поиска + КОД города");

            deliveryForm.OpenDelivery(deliveryNumber);
            deliveryEditForm.ReturnNotPrintedOrder();

            // Second seven-digit number with the same rule: displayed "192-19-21", stored
            // "+78431921921".
            customerNameSearchString = "1921921";
            customerPhone = "192-19-21";
            savePhone = "+78431921921";

            deliveryForm.txtSearchString.Text = customerNameSearchString;
            // The courier button is used again, so this round also needs an address.
            deliveryForm.btnCreateCourierDelivery.Click();
            Assert.AreEqual(ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().txtSearchString.Text, customerNameSearchString,
                "Текст поиска подставился в поиск клиента");
            customerPopup.btnCreateNew.Click();

            deliveryEditForm = ViewManager.WaitForNavigate<IDeliveryEditView>();
            model = deliveryEditForm.Model;
            deliveryNumber = deliveryEditForm.Model.Number;
            deliveryEditForm.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditForm.txtCustomerName.Text, string.Empty, "Поле Имя Отч - пустое");
            Assert.AreEqual(deliveryEditForm.txtCustomerPhone.Text, customerPhone, "В поле телефон подставился текст поиска");
            deliveryEditForm.txtCustomerName.Text = "Test " + Guid.NewGuid();
            customerName = deliveryEditForm.txtCustomerName.Text;
            // The street created in the first round is reused, so this round depends on the first
            // having run in the same test; the other values are house "910" and the parameters "1"
            // and "22".
            deliveryEditForm.FillDeliveryAddressInfo(streetName, "910", "1", "22");
            deliveryEditForm.AddProducts(nomenclatureItems);

            deliveryEditForm.SaveDelivery();

            Assert.AreEqual(model.Customer.Name, customerName, "В поле Имя Отч - значение заданное при создании доставки");
            // The prefix is expected again, for a number typed via the list search box.
            Assert.AreEqual(model.Customer.Phones.ElementAt(0), savePhone, "В поле телефон подставился текст поиска + КОД города");

            deliveryForm.OpenDelivery(deliveryNumber);
            // The second order is returned as not printed, like the first.
            deliveryEditForm.ReturnNotPrintedOrder();
        }
    }
}
