// Stand-in for the Front application: the address fields of the delivery edit view.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>The address of the delivery being edited.</summary>
    internal sealed partial class DeliveryEditView
    {
        public IButton btnCustomerAddressSelect { get; private set; }
        public ITextBox txtHouse { get; private set; }
        public ITextBox txtBuilding { get; private set; }
        public ITextBox txtHousingEstate { get; private set; }
        public ITextBox txtFlat { get; private set; }
        public ITextBox txtEntrance { get; private set; }
        public ITextBox txtFloor { get; private set; }
        public ITextBox txtDoorphone { get; private set; }
        public ITextBox txtAddressComments { get; private set; }

        /// <summary>Whether a courier can find the address: a courier delivery needs a street and a house.</summary>
        private bool IsAddressValid => !draft.OrderType.IsCourier || draft.Address.IsComplete;

        private void InitAddressControls()
        {
            btnCustomerAddressSelect = new Button("Адрес", null,
                () => app.StreetSearch.Show(street => Edit(() => draft.Address.Street = street)));
            txtHouse = new TextBox(() => draft.Address.House, text => Edit(() => draft.Address.House = text));
            txtBuilding = new TextBox(() => draft.Address.Building, text => Edit(() => draft.Address.Building = text));
            txtHousingEstate = new TextBox(() => draft.Address.HousingEstate, text => Edit(() => draft.Address.HousingEstate = text));
            txtFlat = new TextBox(() => draft.Address.Flat, text => Edit(() => draft.Address.Flat = text));
            txtEntrance = new TextBox(() => draft.Address.Entrance, text => Edit(() => draft.Address.Entrance = text));
            txtFloor = new TextBox(() => draft.Address.Floor, text => Edit(() => draft.Address.Floor = text));
            txtDoorphone = new TextBox(() => draft.Address.Doorphone, text => Edit(() => draft.Address.Doorphone = text));
            txtAddressComments = new TextBox(() => draft.Address.AdditionalInfo, text => Edit(() => draft.Address.AdditionalInfo = text));
        }
    }
}
