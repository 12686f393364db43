// Stand-in for the Front application: the customer search that starts a new delivery.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>
    /// Finds a customer on file for a new delivery, or starts one for a new customer. Opened as the
    /// guests list, it has no order type and enters new guests.
    /// </summary>
    internal sealed partial class StringSearchCustomerPopup : IStringSearchCustomerPopup
    {
        private readonly FrontApplication app;
        private readonly ListBox<ICustomer> items;
        private OrderTypeInfo orderType;
        private string search = string.Empty;

        public StringSearchCustomerPopup(FrontApplication app)
        {
            this.app = app;
            txtSearchString = new TextBox(() => search, text => { search = text; items.Clear(); });
            items = new ListBox<ICustomer>(Found);
            btnOk = new Button("OK", () => items.Items.Count > 0 && orderType != null, () => Choose(Chosen));
            btnCancel = new Button("Отмена", null, () => app.ClosePopup(this));
            btnCreateNew = new Button("Новый клиент", null, CreateNew);
            btnClearSearchString = new Button("Очистить", () => search.Length > 0, () => txtSearchString.Text = string.Empty);
        }

        public ITextBox txtSearchString { get; }
        public IListBox<ICustomer> lstItems => items;
        public IButton btnOk { get; }
        public IButton btnCancel { get; }
        public IButton btnCreateNew { get; }
        public IButton btnClearSearchString { get; }

        /// <summary>
        /// Shows the search for a new delivery of that type, which takes over the list's search text;
        /// the guests list starts empty.
        /// </summary>
        public void Show(OrderTypeInfo type)
        {
            orderType = type;
            search = type == null ? string.Empty : app.List.TakeSearchText();
            items.Clear();
            ExpandKeyboardAsSet();
            app.ShowPopup(this);
        }

        /// <summary>Opens the guests list.</summary>
        public void ShowGuests() => Show(null);

        private void CreateNew()
        {
            if (orderType == null)
                app.GuestEdit.ShowNew();
            else
                app.Edit.OpenNew(orderType, SearchText.NewCustomer(search));
        }

        /// <summary>The customers on file that the search text finds.</summary>
        private IEnumerable<ICustomer> Found() => app.Store.FindCustomers(search);

        /// <summary>The customer picked in the list, else the first one found.</summary>
        private Customer Chosen => (Customer)(items.Items.Contains(items.SelectedItem) ? items.SelectedItem : items.Items[0]);

        /// <summary>Starts a new delivery for the customer chosen, after a warning if the customer is high-risk.</summary>
        private void Choose(Customer customer)
        {
            if (customer.InBlackList)
                app.BlackListWarning.Show(Store.CustomerWarning(customer), () => app.Edit.OpenNew(orderType, customer));
            else
                app.Edit.OpenNew(orderType, customer);
        }
    }
}
