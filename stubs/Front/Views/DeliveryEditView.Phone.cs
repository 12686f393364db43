// Stand-in for the Front application: the customer's phone in the edit view, and saving from the
// order tab.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryEditView
    {
        private Button phoneSelectButton, applyOpenedButton;

        /// <summary>Shows the main phone.</summary>
        public IButton btnCustomerPhoneSelect => phoneSelectButton ??=
            new Button(() => Phones.Format(draft.Customer.MainPhone), () => false, null);

        /// <summary>Saves from the order tab; with required data missing it offers the data tab.</summary>
        public IButton btnApplyOpened => applyOpenedButton ??= new Button("Сохранить", () => edited, () =>
        {
            if (IsValid)
                Save();
            else
                app.Message.Show("Не заполнены обязательные поля доставки. Перейти на экран доставки?",
                    onOk: () => dataTab = true, onCancel: () => { });
        });

        /// <summary>The phone code of the address's city; none without an address.</summary>
        private string CityPhoneCode => draft.Address.Street?.City.PhoneCode;

        /// <summary>Whether the main phone is full, a local one taking the city's code.</summary>
        private bool IsPhoneValid => Phones.IsValid(Phones.WithCityCode(draft.Customer.MainPhone, CityPhoneCode));

        /// <summary>A local main phone is stored with the city's code.</summary>
        private void KeepPhone()
        {
            if (draft.Customer.Phones.Count > 0)
                draft.Customer.Phones[0] = Phones.WithCityCode(draft.Customer.Phones[0], CityPhoneCode);
        }
    }
}
