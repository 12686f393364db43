// Stand-in for the Front application: the closed view's part in a delivery's course: the bill, the
// courier on the way, delivered, closed, and the cancel from any of these.
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryOrderClosedView
    {
        public IButton btnPrintDeliveryBill { get; private set; }
        /// <summary>
        /// Active once a bill has been printed. Printing a copy changes nothing the Front keeps; the
        /// button is only checked for being active, never clicked.
        /// </summary>
        public IButton btnPrintDeliveryBillCopy { get; private set; }
        public IButton btnSendDelivery { get; private set; }
        public IButton btnDelivered { get; private set; }
        public IButton btnClose { get; private set; }
        public IButton btnCancelDelivery { get; private set; }

        private void InitLifecycle()
        {
            // The bill names the customer and the address, so they must be complete, as on the edit view.
            // A first bill needs the right to print; one printed already can be printed again.
            btnPrintDeliveryBill = new Button("Накладная", () => draft.Status != DeliveryStatus.Cancelled && draft.HasRequiredData
                && (draft.BillPrinted || app.Allows(Rights.Print)), PrintBill);
            btnPrintDeliveryBillCopy = new Button("Копия накладной", () => draft.BillPrinted, null);
            btnSendDelivery = new Button("В путь", () => dataTab && draft.Status == DeliveryStatus.Confirmed && draft.HasRequiredData
                && app.Allows(Rights.ManageDelivery), SendOnWay);
            btnDelivered = new Button("Доставлена", () => dataTab && CanDeliver, Deliver);
            btnClose = new Button("Закрыть", () => dataTab && CanClose, Close);
            btnCancelDelivery = new Button("Отменить доставку", () => dataTab && CanCancel, AskCancel);
        }

        private bool CanDeliver => draft.Status == DeliveryStatus.OnWay && app.Allows(Rights.Dispatch);

        private bool CanClose => (draft.Status == DeliveryStatus.OnWay || draft.Status == DeliveryStatus.Delivered) && app.MayClose;

        private bool CanCancel => draft.Status != DeliveryStatus.Cancelled;

        private void Deliver() => app.DateTimeChoice.Show(() => StoreAs(DeliveryStatus.Delivered));

        private void AskCancel() => app.CancelCauseChoice.Show(cause => Cancel());

        /// <summary>Prints the bill; the delivery keeps that it has one.</summary>
        private void PrintBill()
        {
            draft.BillPrinted = true;
            app.Store.Find(draft.Number).BillPrinted = true;
        }

        /// <summary>The courier takes the delivery with its bill.</summary>
        private void SendOnWay()
        {
            draft.BillPrinted = true;
            StoreAs(DeliveryStatus.OnWay);
        }

        /// <summary>Closing needs the right to close deliveries, or a card of a user who has it.</summary>
        private void Close() => app.Authorize(Rights.CloseDelivery, () =>
        {
            draft.Order.State = TableServiceState.Closed;
            StoreAs(DeliveryStatus.Closed);
        });

        /// <summary>
        /// Cancels the delivery. One still waiting for its courier never leaves, so its prepared bill
        /// is withdrawn; one that has left keeps the bill it went with.
        /// </summary>
        private void Cancel()
        {
            if (draft.Status == DeliveryStatus.Confirmed)
                draft.BillPrinted = false;
            StoreAs(DeliveryStatus.Cancelled);
        }

        private void StoreAs(DeliveryStatus status)
        {
            draft.Status = status;
            app.Store.Commit(draft);
            app.Show(app.List);
        }
    }
}
