using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>What the edit view and the closed view of a delivery share.</summary>
    public partial interface IDeliveryView
    {
        /// <summary>The delivery shown, as edited.</summary>
        IDeliveryViewModel Model { get; }

        /// <summary>Shows the tab with the customer and the address.</summary>
        IButton btnDeliveryDataTab { get; }

        /// <summary>Shows the tab with the order.</summary>
        IButton btnDeliveryOrderTab { get; }

        /// <summary>The customer's first name.</summary>
        ITextBox txtCustomerName { get; }

        /// <summary>Locks the Front: logs the user out to the login screen.</summary>
        IButton btnLock { get; }

        /// <summary>The house number of the address.</summary>
        ITextBox txtHouse { get; }

        /// <summary>Prints the delivery bill ("Накладная").</summary>
        IButton btnPrintDeliveryBill { get; }

        /// <summary>Prints a copy of the bill printed before ("Копия накладной").</summary>
        IButton btnPrintDeliveryBillCopy { get; }

        /// <summary>
        /// Sends the delivery on to its next stage: an active courier delivery comes to wait for its
        /// courier, or goes on its way at once when its courier is chosen; a waiting one goes on its
        /// way with the bill.
        /// </summary>
        IButton btnSendDelivery { get; }

        /// <summary>Opens the problem popup.</summary>
        IButton btnProblem { get; }

        /// <summary>The comment on the problem, as shown.</summary>
        ILabel lblProblemComment { get; }
    }
}
