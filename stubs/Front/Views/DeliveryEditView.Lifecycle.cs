// Stand-in for the Front application: the edit view's part in a delivery's course: the delivery
// bill, the courier send, and deleting lines, which cancels a stored delivery left with none.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryEditView
    {
        public IButton btnPrintDeliveryBill { get; private set; }
        /// <summary>
        /// Active once a bill has been printed. Printing a copy changes nothing the Front keeps; the
        /// button is only checked for being active, never clicked.
        /// </summary>
        public IButton btnPrintDeliveryBillCopy { get; private set; }
        public IButton btnSendDelivery { get; private set; }
        public IButton btnDelete { get; private set; }

        private void InitLifecycle()
        {
            // A first bill needs the right to print; one printed already can be printed again.
            btnPrintDeliveryBill = new Button("Накладная",
                () => IsValid && draft.Order.Lines.Any() && (draft.BillPrinted || app.Allows(Rights.Print)), PrintBill);
            btnPrintDeliveryBillCopy = new Button("Копия накладной", () => draft.BillPrinted, null);
            btnSendDelivery = new Button("Отправить", () => dataTab && CanSend, Send);
            btnDelete = new Button("Удалить", () => ChosenLines.Any(), DeleteSelected);
        }

        /// <summary>
        /// Prints the bill and stores the delivery. The order goes to the kitchen with it; a new
        /// delivery's time to cook has come, and its order waits for payment.
        /// </summary>
        private void PrintBill()
        {
            foreach (var line in draft.Order.Lines)
                line.IsPrinted = true;
            draft.BillPrinted = true;
            if (draft.Status == DeliveryStatus.New)
            {
                draft.Status = DeliveryStatus.Cooking;
                draft.Order.State = TableServiceState.ReadyToPay;
            }
            app.Store.Commit(draft);
            edited = false;
        }

        private bool CanSend => draft.OrderType.IsCourier && IsValid && draft.Order.Lines.Any() && app.Allows(Rights.ManageDelivery);

        /// <summary>Sends the courier delivery, after a warning if its customer is high-risk.</summary>
        private void Send()
        {
            if (draft.Customer.InBlackList)
                app.BlackListWarning.Show(Store.CustomerWarning(draft.Customer), SendNow);
            else
                SendNow();
        }

        /// <summary>
        /// Sending locks the order: with its courier chosen the delivery is on its way with the bill,
        /// else it waits for its courier. Deliveries open from then on on the tab it was sent from.
        /// </summary>
        private void SendNow()
        {
            app.DataTabRemembered = dataTab;
            draft.IsLocked = true;
            if (draft.Courier == null)
                draft.Status = DeliveryStatus.Confirmed;
            else
            {
                draft.Status = DeliveryStatus.OnWay;
                draft.BillPrinted = true;
            }
            StoreAndLeave();
        }

        /// <summary>
        /// Lines the kitchen has, or those of a locked order, are taken off in a way asked for, once
        /// confirmed; taking them off without a write-off needs a card's confirmation.
        /// </summary>
        private void DeleteSelected()
        {
            var lines = ChosenLines;
            if (!draft.IsLocked && !lines.Any(l => l.IsPrinted))
            {
                RemoveLines(lines);
                return;
            }
            app.RemovalTypeChoice.Show(type =>
            {
                void Confirm() => app.Message.Show("Удалить выбранные блюда?", onYes: () => RemoveLines(lines), onNo: () => { });
                if (type.WithoutWriteOff)
                    app.Authorize(Rights.RemoveWithoutWriteOff, Confirm);
                else
                    Confirm();
            });
        }

        /// <summary>
        /// Removes the lines, which drops the printed bill. A stored delivery left with no lines is
        /// cancelled for a cause asked for; without one it stays, empty, for new lines.
        /// </summary>
        private void RemoveLines(List<OrderLine> lines)
        {
            Edit(() =>
            {
                draft.Order.Lines.RemoveAll(lines.Contains);
                draft.BillPrinted = false;
            });
            OrderLines.Clear();
            if (draft.IsSaved && !draft.Order.Lines.Any())
                app.CancelCauseChoice.Show(cause => CancelStored());
        }

        /// <summary>Cancels the stored delivery as it was stored, with its order and bill.</summary>
        private void CancelStored()
        {
            app.Store.Find(draft.Number).Status = DeliveryStatus.Cancelled;
            app.Show(app.List);
        }
    }
}
