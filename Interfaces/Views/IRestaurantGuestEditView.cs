using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The card of a guest of the restaurant.</summary>
    public interface IRestaurantGuestEditView
    {
        ITextBox txtName { get; }
        ITextBox txtPhone { get; }

        /// <summary>Saves the guest.</summary>
        IButton btnOk { get; }
    }
}
