using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The read-only view of a sent, closed or cancelled delivery.</summary>
    public partial interface IDeliveryOrderClosedView : IDeliveryView
    {
        /// <summary>Leaves the delivery.</summary>
        IButton btnCancel { get; }

        /// <summary>Marks the delivery delivered, at a time asked for.</summary>
        IButton btnDelivered { get; }

        /// <summary>Closes the delivery.</summary>
        IButton btnClose { get; }

        /// <summary>Cancels the delivery, for a cause asked for.</summary>
        IButton btnCancelDelivery { get; }
    }
}
