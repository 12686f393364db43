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
    }
}
