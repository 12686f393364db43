using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The list of deliveries.</summary>
    public partial interface IDeliveriesListView
    {
        IListBox<IDelivery> lstDeliveries { get; }
        ICheckBox chkKeyboard { get; }
        ICheckBox chkShowClosed { get; }
        ICheckBox chkShowCancelled { get; }
        IButton btnBack { get; }
        IButton btnCreateCourierDelivery { get; }
        IButton btnCreateSelfServiceDelivery { get; }

        /// <summary>Locks the Front: logs the user out to the login screen.</summary>
        IButton btnLock { get; }

        /// <summary>Keeps only the deliveries whose text contains it.</summary>
        ITextBox txtSearchString { get; }
        IButton btnClearSearchString { get; }

        /// <summary>The statuses the selected delivery can be given; a click gives it.</summary>
        IListBox<DeliveryStatus> lstStatuses { get; }
    }
}
