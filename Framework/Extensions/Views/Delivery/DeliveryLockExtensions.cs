using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>Locking the Front from the list: the user is logged out.</summary>
    public static partial class DeliveriesListExtensions
    {
        /// <summary>Presses Lock and waits for the login screen.</summary>
        public static void Delivery_btnLockClick(this IDeliveriesListView view)
        {
            view.btnLock.Click();
            ViewManager.WaitForNavigate<ILoginView>();
        }
    }

    /// <summary>Locking the Front from a delivery: the user is logged out, unsaved edits are dropped.</summary>
    public static partial class DeliveryViewExtensions
    {
        /// <summary>Presses Lock and waits for the login screen.</summary>
        public static void Delivery_btnLockClick(this IDeliveryView view)
        {
            view.btnLock.Click();
            FixtureManager.Application.ViewManager.WaitForNavigate<ILoginView>();
        }
    }
}
