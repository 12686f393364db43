// Stand-in for the Front application: the addresses on file of a delivery's customer.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>An address on file, as the customer's address list shows it.</summary>
    internal sealed class CustomerAddress : ICustomerAddress
    {
        public CustomerAddress(Address address)
        {
            Address = address;
        }

        public Address Address { get; }

        public string DisplayName =>
            $"г. {Address.Street.City.Name}, ул. {Address.Street.Name}, д. {Address.House}, кор. {Address.Building}, " +
            $"кв. {Address.Flat}, под. {Address.Entrance}, эт. {Address.Floor}, домофон {Address.Doorphone}";

        public override string ToString() => DisplayName;
    }

    /// <summary>Lists the customer's addresses; a click takes one, or a new one is looked for by street.</summary>
    internal sealed partial class StringSearchCustomerAddressPopup : IStringSearchCustomerAddressPopup
    {
        private readonly FrontApplication app;
        private readonly ListBox<ICustomerAddress> items;
        private List<ICustomerAddress> shown = new List<ICustomerAddress>();
        private Action<Address> chosen;
        private Action newAddress;

        public StringSearchCustomerAddressPopup(FrontApplication app)
        {
            this.app = app;
            items = new ListBox<ICustomerAddress>(() => shown, item =>
            {
                app.ClosePopup(this);
                chosen(((CustomerAddress)item).Address);
            });
            btnCreateNew = new Button("Новый адрес", null, () =>
            {
                app.ClosePopup(this);
                newAddress();
            });
            btnCancel = new Button("Отмена", null, () => app.ClosePopup(this));
        }

        public IListBox<ICustomerAddress> lstItems => items;
        public IButton btnCreateNew { get; }
        public IButton btnCancel { get; }

        /// <summary>Shows the addresses; the one clicked goes to <paramref name="onChosen"/>.</summary>
        public void Show(IEnumerable<Address> addresses, Action<Address> onChosen, Action onNewAddress)
        {
            shown = addresses.Select(a => (ICustomerAddress)new CustomerAddress(a)).ToList();
            chosen = onChosen;
            newAddress = onNewAddress;
            items.Clear();
            app.ShowPopup(this);
        }
    }
}
