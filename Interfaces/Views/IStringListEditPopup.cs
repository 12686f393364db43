using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>A list of strings to add to and edit, such as the customer's phones.</summary>
    public interface IStringListEditPopup
    {
        /// <summary>The strings; a click selects one for editing.</summary>
        IListBox<string> lstItems { get; }

        /// <summary>Adds a string.</summary>
        IButton btnAdd { get; }

        /// <summary>Edits the selected string.</summary>
        IButton btnEdit { get; }

        /// <summary>Closes the list.</summary>
        IButton btnClose { get; }
    }
}
