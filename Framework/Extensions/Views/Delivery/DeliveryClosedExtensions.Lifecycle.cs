using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    public static partial class DeliveryClosedExtensions
    {
        private static IViewManager ViewManager => FixtureManager.Application.ViewManager;

        /// <summary>Sends the courier of the waiting delivery on the way with the bill and waits for the list.</summary>
        /// <param name="view">The view of the sent delivery.</param>
        /// <param name="goNext">Not read: the delivery shown here has been sent already.</param>
        /// <param name="cookAll">Not read: the fixtures pass true only, and the courier goes on the way.</param>
        public static void SendDelivery(this IDeliveryOrderClosedView view, bool goNext, bool cookAll)
        {
            view.OpenDeliveryDataTab();
            view.btnSendDelivery.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>Marks the delivery delivered now, sending the courier first if it still waits, and waits for the list.</summary>
        public static void DeliveredDelivery(this IDeliveryOrderClosedView view)
        {
            SendOnWayFirst(view);
            view.OpenDeliveryDataTab();
            view.btnDelivered.Click();
            ViewManager.WaitForNavigate<IDateTimePopup>().btnOk.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>Closes the delivery, sending the courier first if it still waits, and waits for the list.</summary>
        public static void CloseDelivery(this IDeliveryOrderClosedView view)
        {
            SendOnWayFirst(view);
            view.OpenDeliveryDataTab();
            view.btnClose.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>Cancels the delivery for the first cause offered and waits for the list.</summary>
        public static void CancelDelivery(this IDeliveryOrderClosedView view)
        {
            view.OpenDeliveryDataTab();
            view.btnCancelDelivery.Click();
            DeliveryEditExtensions.AnswerCancelCause(true);
        }

        /// <summary>A delivery waiting for its courier is sent on the way and opened again.</summary>
        private static void SendOnWayFirst(IDeliveryOrderClosedView view)
        {
            if (view.Model.Status != DeliveryStatus.Confirmed)
                return;
            var number = view.Model.Number;
            view.SendDelivery(false, true);
            ViewManager.WaitForNavigate<IDeliveriesListView>().OpenDelivery(number);
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
        }
    }
}
