using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The buttons of the closed view's order tab.</summary>
    public partial interface IDeliveryOrderClosedView
    {
        /// <summary>Cancels the delivery, for a cause asked for (order tab).</summary>
        IButton btnCancelOrderClosed { get; }

        /// <summary>Leaves the delivery (order tab).</summary>
        IButton btnCancelClosed { get; }

        /// <summary>Marks the delivery delivered, at a time asked for (order tab).</summary>
        IButton btnDeliveredClosed { get; }

        /// <summary>Closes the delivery (order tab).</summary>
        IButton btnCloseClosed { get; }
    }
}
