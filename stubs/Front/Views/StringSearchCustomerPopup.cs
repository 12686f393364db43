// Stand-in for the Front application: the customer search that starts a new delivery.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Finds a customer on file for a new delivery, or starts one for a new customer.</summary>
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
            btnOk = new Button("OK", () => items.SelectedItem != null, () => app.Edit.OpenNew(orderType, (Customer)items.SelectedItem));
            btnCancel = new Button("Отмена", null, () => app.ClosePopup(this));
            btnCreateNew = new Button("Новый клиент", null, () => app.Edit.OpenNew(orderType, null));
            btnClearSearchString = new Button("Очистить", () => search.Length > 0, () => txtSearchString.Text = string.Empty);
        }

        public ITextBox txtSearchString { get; }
        public IListBox<ICustomer> lstItems => items;
        public IButton btnOk { get; }
        public IButton btnCancel { get; }
        public IButton btnCreateNew { get; }
        public IButton btnClearSearchString { get; }

        public void Show(OrderTypeInfo type)
        {
            orderType = type;
            search = string.Empty;
            items.Clear();
            ExpandKeyboardAsSet();
            app.ShowPopup(this);
        }

        /// <summary>Customers whose name, surname or phone contains every word typed.</summary>
        private IEnumerable<ICustomer> Found()
        {
            var words = search.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return Enumerable.Empty<ICustomer>();
            return app.Store.Customers.Where(c => words.All(w =>
                c.Name.Contains(w, System.StringComparison.OrdinalIgnoreCase)
                || c.Surname.Contains(w, System.StringComparison.OrdinalIgnoreCase)
                || c.Phones.Any(p => p.Contains(w))));
        }
    }
}
