using System.Linq;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// The address in the edit view of a delivery.
    /// </summary>
    public static partial class DeliveryEditExtensions
    {
        /// <summary>The streets a random address is taken from.</summary>
        private static readonly Street[] RandomStreets = { Streets.LeninaMoscow, Streets.TverskayaMoscow, Streets.ArbatMoscow };

        /// <summary>
        /// Creates the street in the city named, or in the default city when none is named, and makes
        /// it the street of the delivery's address.
        /// </summary>
        public static void CreateNewStreet(this IDeliveryEditView view, string street, string city = null)
        {
            var popup = view.OpenStreetSearch();
            popup.txtSearchString.Text = street;
            if (city != null)
                popup.lstCities.Click(c => c.Name == city);
            popup.btnCreateNew.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }

        /// <summary>Types the house number, keeping the street.</summary>
        public static void FillDeliveryAddressInfo(this IDeliveryEditView view, string houseNumber)
        {
            view.FillDeliveryAddressInfo(building: houseNumber);
        }

        /// <summary>
        /// Fills the address on the data tab; a part not given (null) is left as it is. The street is
        /// chosen by its name, or created in the default city when the directory has no such street.
        /// <paramref name="building"/> is the house (дом, строение), <paramref name="detailing"/> the
        /// корпус, <paramref name="comment"/> the comment to the address.
        /// </summary>
        public static void FillDeliveryAddressInfo(this IDeliveryEditView view, string street = null, string building = null,
            string entrance = null, string detailing = null, string floor = null, string flat = null, string doorphone = null,
            string comment = null, string housingEstate = null)
        {
            view.OpenDeliveryDataTab();
            if (street != null)
                view.SelectStreet(street);
            Type(view.txtHouse, building);
            Type(view.txtEntrance, entrance);
            Type(view.txtBuilding, detailing);
            Type(view.txtFloor, floor);
            Type(view.txtFlat, flat);
            Type(view.txtDoorphone, doorphone);
            Type(view.txtAddressComments, comment);
            Type(view.txtHousingEstate, housingEstate);
        }

        /// <summary>
        /// Gives the delivery a random address on a street of the directory: the whole address, or
        /// only the street and the house that a courier delivery needs.
        /// </summary>
        public static void SetRandomAddress(this IDeliveryEditView view, bool fullAddress = true)
        {
            var street = RandomStreets[Random.Next(RandomStreets.Length)];
            var house = Random.Next(1, 1000).ToString();
            if (!fullAddress)
            {
                view.FillDeliveryAddressInfo(street.Name, house);
                return;
            }
            var flat = Random.Next(1, 1000).ToString();
            view.FillDeliveryAddressInfo(street.Name, house, Random.Next(1, 10).ToString(), Random.Next(1, 5).ToString(),
                Random.Next(1, 25).ToString(), flat, $"{flat}В", $"Адрес {Random.Next(100000, 999999)}");
        }

        /// <summary>Opens the street search from the data tab, past the customer's addresses on file.</summary>
        private static IStringSearchStreetPopup OpenStreetSearch(this IDeliveryEditView view)
        {
            view.OpenDeliveryDataTab();
            view.btnCustomerAddressSelect.Click();
            if (ViewManager.ActiveView is IStringSearchCustomerAddressPopup customerAddresses)
                customerAddresses.btnCreateNew.Click();
            return ViewManager.WaitForNavigate<IStringSearchStreetPopup>();
        }

        /// <summary>Chooses the street with that name, creating it in the default city if there is none.</summary>
        private static void SelectStreet(this IDeliveryEditView view, string street)
        {
            var popup = view.OpenStreetSearch();
            popup.txtSearchString.Text = street;
            var found = popup.lstItems.Items.FirstOrDefault(s => s.Name == street);
            if (found == null)
            {
                popup.btnCreateNew.Click();
            }
            else
            {
                popup.lstItems.Click(found);
                popup.btnOk.Click();
            }
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }
    }
}
