using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The additional operations screen, the Front's main menu.</summary>
    public interface IAdditionalOperationsView
    {
        /// <summary>Opens the cafe session.</summary>
        IButton btnOpenCafeSession { get; }

        /// <summary>Opens the current user's personal session.</summary>
        IButton btnOpenPersonalSession { get; }

        /// <summary>Opens the deliveries list.</summary>
        IButton btnDelivery { get; }

        /// <summary>Opens the guests list.</summary>
        IButton btnGuests { get; }
    }
}
