using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Core
{
    /// <summary>
    /// Reaching the main views from whatever is on screen.
    /// </summary>
    public static partial class ViewManagerExtensions
    {
        /// <summary>Logs the current user out.</summary>
        public static ILoginView ForceNavigateToLoginView(this IViewManager viewManager)
        {
            viewManager.NavigateTo<ILoginView>();
            return viewManager.WaitForNavigate<ILoginView>();
        }

        /// <summary>Shows the main menu, dropping unsaved edits.</summary>
        public static IAdditionalOperationsView ForceNavigateToAdditionalOperationsView(this IViewManager viewManager)
        {
            viewManager.NavigateTo<IAdditionalOperationsView>();
            return viewManager.WaitForNavigate<IAdditionalOperationsView>();
        }

        /// <summary>Opens the deliveries list from the main menu.</summary>
        public static IDeliveriesListView ForceNavigateToDeliveriesListView(this IViewManager viewManager)
        {
            viewManager.ForceNavigateToAdditionalOperationsView().btnDelivery.Click();
            return viewManager.WaitForNavigate<IDeliveriesListView>();
        }
    }
}
