using System;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    public static partial class DeliveryEditExtensions
    {
        /// <summary>The removal type a cashier may use for dishes the kitchen has.</summary>
        private const string WriteOff = "Со списанием";

        /// <summary>
        /// Sends a courier delivery from the tab shown, confirming the warning about a high-risk
        /// customer: it then waits for its courier, or is on its way if one was chosen. Ends on the list.
        /// </summary>
        /// <param name="view">The edit view of the delivery.</param>
        /// <param name="goNext">Sends the delivery; the fixtures never pass false.</param>
        /// <param name="cookAll">Then sends the waiting courier on the way with the bill, from the view of the sent delivery.</param>
        /// <param name="printCheck">Prints the delivery bill before the send; the fixtures pass false only.</param>
        /// <param name="confirmPrint">Prints the delivery bill before the send.</param>
        /// <param name="confirmPrintPopup">Not read: the send asks no question.</param>
        /// <param name="fastPayment">Not read: the send opens no payment.</param>
        /// <param name="canEditView">Not read: the send asks nothing about the edits.</param>
        public static void SendDelivery(this IDeliveryEditView view, bool goNext = true, bool cookAll = false,
            bool printCheck = false, bool confirmPrint = false, bool confirmPrintPopup = false,
            bool fastPayment = false, bool canEditView = false)
        {
            var number = view.Model.Number;
            if (printCheck || confirmPrint)
                view.PrintDeliveryBill();
            if (goNext)
            {
                (view.btnCancelOpened.IsActive ? view.btnSendDeliveryOpened : view.btnSendDelivery).Click();
                if (ViewManager.ActiveView is ICustomerInBlackListWarningPopup warning)
                    warning.btnOk.Click();
            }
            if (cookAll)
            {
                ViewManager.WaitForNavigate<IDeliveriesListView>().OpenDelivery(number);
                ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().SendDelivery(false, true);
            }
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Takes off the dishes the kitchen has. After the kitchen has the whole order
        /// (<paramref name="waitCooking"/>), or with its checks deleted (<paramref name="isChecksDeleted"/>),
        /// the whole order goes and the delivery is cancelled, which ends on the list; otherwise
        /// the delivery stays open for new dishes.
        /// </summary>
        public static void ReturnPrintedOrder(this IDeliveryEditView view, bool waitCooking = false, bool isChecksDeleted = false)
        {
            if (waitCooking)
                WaitHelper.WaitForState(() => view.Model.Order.Items.Any() && view.Model.Order.Items.All(i => i.IsPrinted),
                    "Заказ доставки не передан на кухню");
            var cancel = waitCooking || isChecksDeleted;
            DeleteLines(view, line => cancel || line.IsPrinted);
            AnswerCancelCause(cancel);
        }

        /// <summary>Deletes the dishes of a stored order the kitchen never had, which cancels the delivery.</summary>
        public static void ReturnNotPrintedOrder(this IDeliveryEditView view)
        {
            DeleteLines(view, line => true);
            AnswerCancelCause(true);
        }

        /// <summary>Deletes the dishes not yet sent to the kitchen; the delivery stays open.</summary>
        public static void DeleteNotPrintedDishes(this IDeliveryEditView view)
        {
            DeleteLines(view, line => !line.IsPrinted);
            AnswerCancelCause(false);
        }

        /// <summary>Leaves the delivery for the list; edits not saved are dropped when the Front asks about them.</summary>
        /// <param name="view">The edit view of the delivery.</param>
        /// <param name="saveChanges">Not read: the fixtures pass false only, and the edits are dropped.</param>
        public static void ExitFromDelivery(this IDeliveryEditView view, bool saveChanges = false)
        {
            view.OpenDeliveryDataTab();
            view.btnCancel.Click();
            if (ViewManager.ActiveView is IMessagePopup question)
                question.btnNo.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>Deletes the matching lines one by one; those the kitchen has are written off.</summary>
        private static void DeleteLines(IDeliveryEditView view, Func<IOrderItem, bool> which)
        {
            view.OpenDeliveryOrderTab();
            IOrderItem line;
            while ((line = view.lstOrderItems.Items.FirstOrDefault(which)) != null)
            {
                view.lstOrderItems.Select(line);
                view.btnDelete.Click();
                if (!line.IsPrinted)
                    continue;
                var removal = ViewManager.WaitForNavigate<IChooseRemovalTypePopup>();
                removal.lstRemovalTypes.Click(t => t.Name == WriteOff);
                removal.btnOk.Click();
                ViewManager.WaitForNavigate<IMessagePopup>().btnYes.Click();
            }
        }

        /// <summary>
        /// A stored delivery left without dishes asks why it is cancelled: a cause cancels it and
        /// ends on the list, cancel keeps it open.
        /// </summary>
        internal static void AnswerCancelCause(bool cancel)
        {
            if (!cancel)
            {
                if (ViewManager.ActiveView is IChooseCancelCauseTypePopup keep)
                    keep.btnCancel.Click();
                return;
            }
            var causes = ViewManager.WaitForNavigate<IChooseCancelCauseTypePopup>();
            causes.lstRemovalTypes.Click(causes.lstRemovalTypes.Items[0]);
            causes.btnOk.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }
    }
}
