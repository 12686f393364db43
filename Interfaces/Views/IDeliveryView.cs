using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>What the edit view and the closed view of a delivery share.</summary>
    public interface IDeliveryView
    {
        /// <summary>The delivery shown, as edited.</summary>
        IDeliveryViewModel Model { get; }

        IButton btnDeliveryDataTab { get; }
        IButton btnDeliveryOrderTab { get; }
        ITextBox txtCustomerName { get; }

        /// <summary>Prints the delivery bill ("Накладная").</summary>
        IButton btnPrintDeliveryBill { get; }

        /// <summary>Prints a copy of the bill printed before ("Копия накладной").</summary>
        IButton btnPrintDeliveryBillCopy { get; }
    }
}
