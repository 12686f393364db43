using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The read-only view of a sent, closed or cancelled delivery.</summary>
    public partial interface IDeliveryOrderClosedView : IDeliveryView
    {
        /// <summary>Leaves the delivery.</summary>
        IButton btnCancel { get; }
    }
}
