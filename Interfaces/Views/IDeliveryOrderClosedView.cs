using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The read-only view of a sent, closed or cancelled delivery.</summary>
    public interface IDeliveryOrderClosedView : IDeliveryView
    {
        /// <summary>Leaves the delivery.</summary>
        IButton btnCancel { get; }

        /// <summary>Marks the delivery delivered.</summary>
        IButton btnDelivered { get; }

        /// <summary>Closes the delivery.</summary>
        IButton btnClose { get; }

        /// <summary>Cancels the delivery.</summary>
        IButton btnCancelDelivery { get; }
    }
}
