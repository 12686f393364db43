using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// What the edit view and the closed view of a delivery share.
    /// </summary>
    public static partial class DeliveryViewExtensions
    {
        /// <summary>Shows the tab with the customer and the address.</summary>
        public static void OpenDeliveryDataTab(this IDeliveryView view) => view.btnDeliveryDataTab.Click();

        /// <summary>Shows the tab with the order.</summary>
        public static void OpenDeliveryOrderTab(this IDeliveryView view) => view.btnDeliveryOrderTab.Click();
    }
}
