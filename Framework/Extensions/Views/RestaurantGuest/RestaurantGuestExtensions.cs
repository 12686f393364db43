using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.RestaurantGuest
{
    /// <summary>
    /// Guests of the restaurant, entered from the guests list of the main menu.
    /// </summary>
    public static partial class RestaurantGuestExtensions
    {
        private static IViewManager ViewManager => FixtureManager.Application.ViewManager;

        /// <summary>A phone number for a new guest that passes the Front's format check.</summary>
        public static string GetRandomPhone(this IAdditionalOperationsView view) => DeliveryEditExtensions.RandomPhone();

        /// <summary>Opens the guests list and starts a new guest.</summary>
        public static IRestaurantGuestEditView TS_CreateNewGuest(this IAdditionalOperationsView view)
        {
            view.btnGuests.Click();
            ViewManager.WaitForNavigate<IStringSearchCustomerPopup>().btnCreateNew.Click();
            return ViewManager.WaitForNavigate<IRestaurantGuestEditView>();
        }

        /// <summary>Enters the guest's name and phone and saves the guest; the guests list shows again.</summary>
        public static void TS_SetGuestProperties(this IRestaurantGuestEditView view, string name, string phone = null)
        {
            view.txtName.Text = name;
            if (phone != null)
                view.txtPhone.Text = phone;
            view.btnOk.Click();
            ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
        }
    }
}
