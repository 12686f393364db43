// Stand-in for the Front application: the address fields of the delivery edit view.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>The address of the delivery being edited; typing into it is an edit of the delivery.</summary>
    internal sealed partial class DeliveryEditView
    {
        private Button addressSelect;
        private TextBox house, building, housingEstate, flat, entrance, floor, doorphone, addressComments;

        /// <summary>
        /// Opens the customer's addresses on file, else the street search; the street chosen there
        /// becomes the address's street.
        /// </summary>
        public IButton btnCustomerAddressSelect => addressSelect ??= new Button("Адрес", null, ChooseAddress);

        private void ChooseStreet() => app.StreetSearch.Show(street => Edit(() => draft.Address.Street = street));

        public ITextBox txtHouse => house ??= AddressBox(() => draft.Address.House, text => draft.Address.House = text);
        public ITextBox txtBuilding => building ??= AddressBox(() => draft.Address.Building, text => draft.Address.Building = text);
        public ITextBox txtHousingEstate => housingEstate ??= AddressBox(() => draft.Address.HousingEstate, text => draft.Address.HousingEstate = text);
        public ITextBox txtFlat => flat ??= AddressBox(() => draft.Address.Flat, text => draft.Address.Flat = text);
        public ITextBox txtEntrance => entrance ??= AddressBox(() => draft.Address.Entrance, text => draft.Address.Entrance = text);
        public ITextBox txtFloor => floor ??= AddressBox(() => draft.Address.Floor, text => draft.Address.Floor = text);
        public ITextBox txtDoorphone => doorphone ??= AddressBox(() => draft.Address.Doorphone, text => draft.Address.Doorphone = text);
        public ITextBox txtAddressComments => addressComments ??= AddressBox(() => draft.Address.AdditionalInfo, text => draft.Address.AdditionalInfo = text);

        private TextBox AddressBox(System.Func<string> get, System.Action<string> set) =>
            new TextBox(get, text => Edit(() => set(text)));
    }
}
