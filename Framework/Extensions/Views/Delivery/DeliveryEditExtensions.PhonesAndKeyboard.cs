using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// In the edit view: the courier, the customer's phones, the order's comments
    /// and typing on the on-screen keyboard.
    /// </summary>
    public static partial class DeliveryEditExtensions
    {
        /// <summary>Adds one of each dish to the order, in the order given.</summary>
        public static void AddProducts(this IDeliveryEditView view, IEnumerable<NomenclatureItem> items) => view.AddProducts(items.ToArray());

        /// <summary>Makes the user the delivery's courier, on the data tab.</summary>
        public static void SelectCourier(this IDeliveryEditView view, User user)
        {
            view.OpenDeliveryDataTab();
            view.lstCouriers.Click(c => c.Name == user.Name);
        }

        /// <summary>
        /// Adds the phone to the customer's phones, where it becomes the main one. A phone the Front
        /// refuses for its format is given up, and the edit view is back as it was.
        /// </summary>
        public static void AddPhone(this IDeliveryEditView view, string phone)
        {
            view.btnCustomerPhoneSelect.Click();
            var phones = ViewManager.WaitForNavigate<IStringListEditPopup>();
            phones.btnAdd.Click();
            EnterPhone(phone, mustBeValid: false);
            phones.btnClose.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }

        /// <summary>Replaces one of the customer's phones with another, in its place.</summary>
        public static void EditPhone(this IDeliveryEditView view, string oldPhone, string newPhone)
        {
            view.btnCustomerPhoneSelect.Click();
            var phones = ViewManager.WaitForNavigate<IStringListEditPopup>();
            phones.lstItems.Click(oldPhone);
            phones.btnEdit.Click();
            EnterPhone(newPhone, mustBeValid: true);
            phones.btnClose.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }

        /// <summary>Adds a comment to the line clicked in the order; it becomes a line of its own under it.</summary>
        public static void AddProductComment(this IDeliveryEditView view, string comment)
        {
            view.btnProductComment.Click();
            ViewManager.WaitForNavigate<IKeyboardPopup>().EnterText(comment);
        }

        /// <summary>
        /// Gives the customer another address on file: the delivery goes to that house of the street,
        /// which is filed as a new address when the delivery is stored.
        /// </summary>
        public static void AddDeliveryAddress(this IDeliveryEditView view, string streetName, string house)
        {
            view.FillDeliveryAddressInfo(street: streetName, building: house);
        }

        /// <summary>Adds a guest to the order in the discounts popup of the order tab.</summary>
        public static void AddGuestByDiscountPopup(this IDeliveryEditView view)
        {
            view.OpenDeliveryOrderTab();
            view.btnDiscounts.Click();
            var popup = ViewManager.WaitForNavigate<IDiscountsPopup>();
            var guestCount = view.Model.Order.Guests.Count;
            popup.btnAddGuest.Click();
            WaitHelper.WaitForEquals(() => view.Model.Order.Guests.Count, guestCount + 1, "Проверяем, что гость добавился в заказ");
            popup.btnOK.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }

        /// <summary>
        /// Types the customer's data on the on-screen keyboard; the phone, on the phone keyboard, takes
        /// the place of the customer's main phone.
        /// </summary>
        public static void FillDeliveryClientInfoByKeyboard(this IDeliveryEditView view, string name, string surname, string phone,
            string cardNumber, string comment, string email)
        {
            view.OpenDeliveryDataTab();
            view.txtCustomerName.TypeByKeyboard(name);
            view.txtCustomerSurname.TypeByKeyboard(surname);
            view.EditPhone(view.Model.Customer.MainPhone, phone);
            view.txtCustomerCard.TypeByKeyboard(cardNumber);
            view.txtCustomerComment.TypeByKeyboard(comment);
            view.txtCustomerEmail.TypeByKeyboard(email);
        }

        /// <summary>
        /// Types the address on the on-screen keyboard, in the order of
        /// <see cref="FillDeliveryAddressInfo(IDeliveryEditView, string, string, string, string, string, string, string, string, string)"/>;
        /// the street, one the directory does not have yet, is created in the default city.
        /// </summary>
        public static void FillDeliveryAddressInfoByKeyboard(this IDeliveryEditView view, string street, string house, string entrance,
            string building, string floor, string flat, string doorPhone, string comment)
        {
            view.OpenDeliveryDataTab();
            var popup = view.OpenStreetSearch();
            popup.txtSearchString.TypeByKeyboard(street);
            popup.btnCreateNew.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
            view.txtHouse.TypeByKeyboard(house);
            view.txtEntrance.TypeByKeyboard(entrance);
            view.txtBuilding.TypeByKeyboard(building);
            view.txtFloor.TypeByKeyboard(floor);
            view.txtFlat.TypeByKeyboard(flat);
            view.txtDoorphone.TypeByKeyboard(doorPhone);
            view.txtAddressComments.TypeByKeyboard(comment);
        }

        /// <summary>Types the comment to the order on the on-screen keyboard.</summary>
        public static void AddDeliveryOrderCommentByKeyboard(this IDeliveryEditView view, string comment)
        {
            view.OpenDeliveryDataTab();
            view.txtComments.TypeByKeyboard(comment);
        }

        /// <summary>Types the phone on the phone keyboard and takes it; a refused one is given up, unless it must be valid.</summary>
        private static void EnterPhone(string phone, bool mustBeValid)
        {
            var keyboard = ViewManager.WaitForNavigate<IPhoneKeyboardPopup>();
            keyboard.Model.Phone = phone;
            keyboard.btnOk.Click();
            if (ViewManager.ActiveView is not IMessagePopup refused)
                return;
            Assert.IsFalse(mustBeValid, $"Телефон \"{phone}\" не принят: {refused.Model.Message}");
            refused.btnOK.Click();
            ViewManager.WaitForNavigate<IPhoneKeyboardPopup>().btnCancel.Click();
        }
    }
}
