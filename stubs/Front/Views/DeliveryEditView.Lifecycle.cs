// Stand-in for the Front application: sending and cancelling the delivery being edited.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryEditView
    {
        private Button sendButton, cancelOrderButton;

        /// <summary>A valid courier delivery with dishes is stored as waiting to be sent.</summary>
        public IButton btnSendDelivery => sendButton ??= new Button("Отправить",
            () => IsValid && draft.Order.Lines.Any() && draft.OrderType.IsCourier,
            () =>
            {
                draft.Status = DeliveryStatus.Confirmed;
                StoreAndLeave();
            });

        /// <summary>A stored delivery is cancelled with its order.</summary>
        public IButton btnCancelOrder => cancelOrderButton ??= new Button("Отменить заказ", () => draft.IsSaved, () =>
        {
            draft.Status = DeliveryStatus.Cancelled;
            StoreAndLeave();
        });
    }
}
