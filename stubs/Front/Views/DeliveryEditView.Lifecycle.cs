// Stand-in for the Front application: the edit view's part in a delivery's course: the delivery
// bill, the courier send, and deleting lines, which cancels a stored delivery left with none.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryEditView
    {
        public IButton btnPrintDeliveryBill { get; private set; }
        public IButton btnPrintDeliveryBillCopy { get; private set; }
        public IButton btnSendDelivery { get; private set; }
        public IButton btnDelete { get; private set; }

        private void InitLifecycle()
        {
            // A first bill needs the right to print; one printed already can be printed again.
            btnPrintDeliveryBill = new Button("Накладная",
                () => IsValid && draft.Order.Lines.Any() && (draft.BillPrinted || app.Allows(Rights.Print)), PrintBill);
            btnPrintDeliveryBillCopy = new Button("Копия накладной", () => draft.BillPrinted, () => { });
            btnSendDelivery = new Button("Отправить",
                () => draft.OrderType.IsCourier && IsValid && draft.Order.Lines.Any() && app.Allows(Rights.ManageDelivery), Send);
            btnDelete = new Button("Удалить", () => SelectedLine != null, DeleteSelected);
        }

        private OrderLine SelectedLine =>
            lstOrderItems.SelectedItem is OrderLine line && draft.Order.Lines.Contains(line) ? line : null;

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

        /// <summary>Stores the courier delivery as waiting for its courier, after a warning if its customer is high-risk.</summary>
        private void Send()
        {
            if (draft.Customer.InBlackList)
                app.BlackListWarning.Show(Store.CustomerWarning(draft.Customer), SendNow);
            else
                SendNow();
        }

        private void SendNow()
        {
            draft.Status = DeliveryStatus.Confirmed;
            StoreAndLeave();
        }

        /// <summary>A line the kitchen has is taken off in a way asked for, once confirmed.</summary>
        private void DeleteSelected()
        {
            var line = SelectedLine;
            if (!line.IsPrinted)
            {
                RemoveLine(line);
                return;
            }
            app.RemovalTypeChoice.Show(type =>
                app.Message.Show("Удалить выбранные блюда?", onYes: () => RemoveLine(line), onNo: () => { }));
        }

        /// <summary>
        /// Removes the line, which drops the printed bill. A stored delivery left with no lines is
        /// cancelled for a cause asked for; without one it stays, empty, for new lines.
        /// </summary>
        private void RemoveLine(OrderLine line)
        {
            Edit(() =>
            {
                draft.Order.Lines.Remove(line);
                draft.BillPrinted = false;
            });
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
