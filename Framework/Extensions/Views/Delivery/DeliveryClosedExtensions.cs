using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// What a cashier does in the view of a sent or finished delivery.
    /// </summary>
    public static partial class DeliveryClosedExtensions
    {
        /// <summary>Leaves the delivery for the list.</summary>
        public static void ExitFromDelivery(this IDeliveryOrderClosedView view, bool saveChanges = false)
        {
            view.OpenDeliveryDataTab();
            view.btnCancel.Click();
            FixtureManager.Application.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }
    }
}
