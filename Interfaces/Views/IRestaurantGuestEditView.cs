using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The card of a guest of the restaurant.</summary>
    public interface IRestaurantGuestEditView
    {
        /// <summary>The guest's name.</summary>
        ITextBox txtName { get; }

        /// <summary>The guest's phone.</summary>
        ITextBox txtPhone { get; }

        /// <summary>Saves the guest, who needs a name, and goes back to the guests list.</summary>
        IButton btnOk { get; }
    }
}
