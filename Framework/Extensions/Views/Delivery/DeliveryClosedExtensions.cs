using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// What a cashier does in the view of a sent or finished delivery.
    /// </summary>
    public static partial class DeliveryClosedExtensions
    {
        /// <summary>Leaves the delivery for the list; this view asks nothing, edits not saved are dropped.</summary>
        /// <param name="view">The view of the sent or finished delivery.</param>
        /// <param name="saveChanges">Not read: this view does not ask about edits.</param>
        public static void ExitFromDelivery(this IDeliveryOrderClosedView view, bool saveChanges = false)
        {
            view.OpenDeliveryDataTab();
            view.btnCancel.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }
    }
}
