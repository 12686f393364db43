// Stand-in for the Front application: the street search of a delivery's address, where a new
// street is created in a chosen city.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Finds a street of the directory, or creates one, for the address being edited.</summary>
    internal sealed partial class StringSearchStreetPopup : IStringSearchStreetPopup
    {
        private readonly FrontApplication app;
        private readonly ListBox<IStreet> items;
        private readonly ListBox<ICity> cities;
        private Action<StreetInfo> chosen;
        private string search = string.Empty;

        public StringSearchStreetPopup(FrontApplication app)
        {
            this.app = app;
            txtSearchString = new TextBox(() => search, text => { search = text; items.Clear(); });
            items = new ListBox<IStreet>(Found);
            cities = new ListBox<ICity>(() => app.Store.Cities);
            btnOk = new Button("OK", () => items.SelectedItem != null, () => Choose((StreetInfo)items.SelectedItem));
            btnCreateNew = new Button("Новая улица", CanCreate, Create);
            btnCancel = new Button("Отмена", null, () => app.ClosePopup(this));
        }

        public ITextBox txtSearchString { get; }
        public IListBox<IStreet> lstItems => items;
        public IListBox<ICity> lstCities => cities;
        public IButton btnOk { get; }
        public IButton btnCreateNew { get; }
        public IButton btnCancel { get; }

        /// <summary>Opens an empty search with the default city selected; the street chosen goes to the callback.</summary>
        public void Show(Action<StreetInfo> onChosen)
        {
            chosen = onChosen;
            search = string.Empty;
            items.Clear();
            cities.Select(app.Store.DefaultCity);
            app.ShowPopup(this);
        }

        private CityInfo City => (CityInfo)cities.SelectedItem;

        /// <summary>Streets whose name contains the text typed.</summary>
        private IEnumerable<IStreet> Found() => search.Trim().Length == 0
            ? Enumerable.Empty<IStreet>()
            : app.Store.Streets.Where(s => s.Name.Contains(search.Trim(), StringComparison.OrdinalIgnoreCase));

        /// <summary>A name that the selected city does not have yet.</summary>
        private bool CanCreate() => search.Trim().Length > 0
            && !app.Store.Streets.Any(s => s.City == City && string.Equals(s.Name, search.Trim(), StringComparison.OrdinalIgnoreCase));

        private void Create()
        {
            var street = new StreetInfo { Name = search.Trim(), City = City };
            app.Store.Streets.Add(street);
            Choose(street);
        }

        private void Choose(StreetInfo street)
        {
            app.ClosePopup(this);
            chosen(street);
        }
    }
}
