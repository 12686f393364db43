using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    public static partial class DeliveryViewExtensions
    {
        /// <summary>
        /// Sends the delivery from the data tab and waits for the list: an active delivery comes to wait
        /// for the courier, a waiting one goes on its way. With <paramref name="cookAll"/> an active
        /// delivery is sent on its way at once.
        /// </summary>
        public static void SendDelivery(this IDeliveryView view, bool goNext = true, bool cookAll = false)
        {
            var viewManager = FixtureManager.Application.ViewManager;
            var wasActive = view is IDeliveryEditView;
            view.OpenDeliveryDataTab();
            view.btnSendDelivery.Click();
            var list = viewManager.WaitForNavigate<IDeliveriesListView>();
            if (!wasActive || !cookAll)
                return;
            list.OpenDelivery(view.Model.Number);
            viewManager.WaitForNavigate<IDeliveryOrderClosedView>().SendDelivery(false);
        }
    }

    public static partial class DeliveryClosedExtensions
    {
        /// <summary>Marks the delivery on its way as delivered and waits for the list.</summary>
        public static void DeliveredDelivery(this IDeliveryOrderClosedView view) => Press(view.btnDelivered);

        /// <summary>Closes a sent courier delivery and waits for the list.</summary>
        public static void CloseDelivery(this IDeliveryOrderClosedView view) => Press(view.btnClose);

        /// <summary>Cancels the delivery and waits for the list.</summary>
        public static void CancelDelivery(this IDeliveryOrderClosedView view) => Press(view.btnCancelDelivery);

        private static void Press(Brarovo.Front.Automation.Interfaces.Controls.IButton button)
        {
            button.Click();
            FixtureManager.Application.ViewManager.WaitForNavigate<IDeliveriesListView>();
        }
    }

    public static partial class DeliveryEditExtensions
    {
        /// <summary>Cancels a saved delivery that has not been printed and waits for the list.</summary>
        public static void ReturnNotPrintedOrder(this IDeliveryEditView view)
        {
            view.btnCancelOrder.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>Returns the printed dishes; waiting for the kitchen, the delivery is cancelled.</summary>
        public static void ReturnPrintedOrder(this IDeliveryEditView view, bool waitCooking)
        {
            view.btnCancelOrder.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }
    }
}
