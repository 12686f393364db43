using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The street search of a delivery's address; a street not yet known can be created here.</summary>
    public interface IStringSearchStreetPopup
    {
        /// <summary>The text searched for in the street names.</summary>
        ITextBox txtSearchString { get; }

        /// <summary>The streets whose name contains the text; a click selects one.</summary>
        IListBox<IStreet> lstItems { get; }

        /// <summary>The cities; the one selected, the default city at first, gets a new street.</summary>
        IListBox<ICity> lstCities { get; }

        /// <summary>Gives the delivery the selected street.</summary>
        IButton btnOk { get; }

        /// <summary>Creates a street named by the search text in the selected city and gives it to the delivery.</summary>
        IButton btnCreateNew { get; }

        /// <summary>Closes the search, leaving the address as it was.</summary>
        IButton btnCancel { get; }
    }
}
