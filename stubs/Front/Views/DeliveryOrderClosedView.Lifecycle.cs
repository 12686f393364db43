// Stand-in for the Front application: the stages of a sent delivery and its cancelling.
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryOrderClosedView
    {
        private Button sendButton, deliveredButton, closeButton, cancelDeliveryButton;

        /// <summary>A delivery waiting to be sent goes on its way.</summary>
        public IButton btnSendDelivery => sendButton ??= new Button("Отправить",
            () => draft.Status == DeliveryStatus.Confirmed, () => Move(DeliveryStatus.OnWay));

        public IButton btnDelivered => deliveredButton ??= new Button("Доставлена",
            () => draft.Status == DeliveryStatus.OnWay, () => Move(DeliveryStatus.Delivered));

        /// <summary>A sent courier delivery is closed without a payment screen.</summary>
        public IButton btnClose => closeButton ??= new Button("Закрыть",
            () => draft.OrderType.IsCourier && (draft.Status == DeliveryStatus.Confirmed
                || draft.Status == DeliveryStatus.OnWay || draft.Status == DeliveryStatus.Delivered),
            () => Move(DeliveryStatus.Closed));

        public IButton btnCancelDelivery => cancelDeliveryButton ??= new Button("Отменить доставку",
            () => draft.Status != DeliveryStatus.Cancelled, () => Move(DeliveryStatus.Cancelled));

        /// <summary>Stores the delivery with its new status and goes back to the list.</summary>
        private void Move(DeliveryStatus status)
        {
            draft.Status = status;
            app.Store.Commit(draft);
            app.Show(app.List);
        }
    }
}
