using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>What the edit view and the closed view of a delivery share.</summary>
    public partial interface IDeliveryView
    {
        /// <summary>The delivery shown, as edited.</summary>
        IDeliveryViewModel Model { get; }

        IButton btnDeliveryDataTab { get; }
        IButton btnDeliveryOrderTab { get; }
        ITextBox txtCustomerName { get; }

        /// <summary>Locks the Front: logs the user out to the login screen.</summary>
        IButton btnLock { get; }

        /// <summary>Sends the delivery on to its next stage.</summary>
        IButton btnSendDelivery { get; }

        /// <summary>Opens the problem popup.</summary>
        IButton btnProblem { get; }

        /// <summary>The comment on the problem, as shown.</summary>
        ILabel lblProblemComment { get; }
    }
}
