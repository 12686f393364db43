// Stand-in for the Front application: the card of a new guest, opened from the guests list.
using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Enters a new guest; saving puts the guest on file and goes back to the guests list.</summary>
    internal sealed partial class RestaurantGuestEditView : IRestaurantGuestEditView
    {
        private readonly FrontApplication app;
        private Customer guest = new Customer();

        public RestaurantGuestEditView(FrontApplication app)
        {
            this.app = app;
            txtName = new TextBox(() => guest.Name, text => guest.Name = text);
            txtPhone = new TextBox(() => Phones.Format(guest.MainPhone), text => guest.Phones = new List<string> { Phones.Normalize(text) });
            btnOk = new Button("Сохранить", () => !string.IsNullOrWhiteSpace(guest.Name), Save);
        }

        public ITextBox txtName { get; }
        public ITextBox txtPhone { get; }
        public IButton btnOk { get; }

        public void ShowNew()
        {
            guest = new Customer();
            app.ShowPopup(this);
        }

        private void Save()
        {
            app.Store.AddCustomer(guest);
            app.ClosePopup(this);
        }
    }
}
