using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The list of deliveries.</summary>
    public partial interface IDeliveriesListView
    {
        /// <summary>The deliveries shown; a click opens one, for editing while it is active, read-only once sent.</summary>
        IListBox<IDelivery> lstDeliveries { get; }

        /// <summary>The on-screen keyboard setting, which the customer search's keyboard follows.</summary>
        ICheckBox chkKeyboard { get; }

        /// <summary>Shows the closed deliveries too.</summary>
        ICheckBox chkShowClosed { get; }

        /// <summary>Shows the cancelled deliveries too.</summary>
        ICheckBox chkShowCancelled { get; }

        /// <summary>Goes back to the main menu.</summary>
        IButton btnBack { get; }

        /// <summary>Starts a courier delivery at the customer search.</summary>
        IButton btnCreateCourierDelivery { get; }

        /// <summary>Starts a pickup delivery at the customer search.</summary>
        IButton btnCreateSelfServiceDelivery { get; }

        /// <summary>Locks the Front: logs the user out to the login screen.</summary>
        IButton btnLock { get; }

        /// <summary>Keeps only the deliveries whose address, customer's name or phone contains it.</summary>
        ITextBox txtSearchString { get; }

        /// <summary>Empties the search text.</summary>
        IButton btnClearSearchString { get; }

        /// <summary>The statuses the selected delivery can be given; a click gives it.</summary>
        IListBox<DeliveryStatus> lstStatuses { get; }
    }
}
