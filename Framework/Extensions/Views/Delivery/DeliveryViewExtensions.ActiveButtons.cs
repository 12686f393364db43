using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    public static partial class DeliveryViewExtensions
    {
        /// <summary>Asserts whether each control is active; a null expectation is not checked.</summary>
        internal static void CheckActive(params (bool? expected, IControl control, string name)[] checks)
        {
            foreach (var (expected, control, name) in checks)
            {
                if (expected.HasValue)
                    Assert.AreEqual(expected.Value, control.IsActive, $"Проверка активности: {name}");
            }
        }
    }

    public static partial class DeliveryEditExtensions
    {
        /// <summary>
        /// Checks the controls of the edit view, from the data tab, in this order: "Сохранить клиента",
        /// the customer's name, "Печать", "Приготовлено", "Отправить", "Копия накладной", "Закрыть",
        /// "Выход", the two tabs, "Проблема", "Маршрутный лист", "Накладная", "Товарный чек" and the
        /// order's lines. A null value is not checked; the parameter names are those the fixtures use.
        /// </summary>
        public static void DeliveryEditCheckButtons(this IDeliveryEditView view,
            bool? isCreateNewPaidClosedButtonEnabled, bool? isCreateNewPaidClosedButtonVisible, bool? createNewPaidClosedChecked,
            bool? chkWasPaid, bool? isMoveDeliveryButtonEnabled, bool? isPrintButtonEnabled, bool? isCloseWithoutOpenButtonEnabled,
            bool? isChoosePartialPaymentButtonVisible, bool? isOpenWithoutCloseButtonVisible, bool? isOpenAndCloseButtonVisible,
            bool? isPrintButtonVisible, bool? isMoveDeliveryButtonVisible, bool? isCloseWithoutOpenButtonVisible,
            bool? isChoosePartialPaymentButtonChecked, bool? isPartialPaymentChangeButtonVisible)
        {
            view.OpenDeliveryDataTab();
            DeliveryViewExtensions.CheckActive(
                (isCreateNewPaidClosedButtonEnabled, view.btnSaveCustomer, "кнопка \"Сохранить клиента\""),
                (isCreateNewPaidClosedButtonVisible, view.txtCustomerName, "поле \"Имя клиента\""),
                (createNewPaidClosedChecked, view.btnPrint, "кнопка \"Печать\""),
                (chkWasPaid, view.btnCooked, "кнопка \"Приготовлено\""),
                (isMoveDeliveryButtonEnabled, view.btnSendDelivery, "кнопка \"Отправить\""),
                (isPrintButtonEnabled, view.btnPrintDeliveryBillCopy, "кнопка \"Копия накладной\""),
                (isCloseWithoutOpenButtonEnabled, view.btnCloseOrder, "кнопка \"Закрыть\""),
                (isChoosePartialPaymentButtonVisible, view.btnCancel, "кнопка \"Выход\""),
                (isOpenWithoutCloseButtonVisible, view.btnDeliveryDataTab, "вкладка \"Доставка\""),
                (isOpenAndCloseButtonVisible, view.btnDeliveryOrderTab, "вкладка \"Заказ\""),
                (isPrintButtonVisible, view.btnProblem, "кнопка \"Проблема\""),
                (isMoveDeliveryButtonVisible, view.btnPrintRouteSheet, "кнопка \"Маршрутный лист\""),
                (isCloseWithoutOpenButtonVisible, view.btnPrintDeliveryBill, "кнопка \"Накладная\""),
                (isChoosePartialPaymentButtonChecked, view.btnPrintCashMemo, "кнопка \"Товарный чек\""),
                (isPartialPaymentChangeButtonVisible, view.lstOrderItems, "список блюд заказа"));
        }

        /// <summary>
        /// Checks a new courier delivery at its stage: New (data or dishes missing; only what holds
        /// for all such is checked), Filled (never saved), AfterSaving, AfterPrinting (a dish is not
        /// cooked yet) or AfterCooking. Only Filled has edits to save.
        /// </summary>
        private static void CheckCourierStage(IDeliveryEditView view, DeliveryCommon.NewDeliveryState state)
        {
            switch (state)
            {
                case DeliveryCommon.NewDeliveryState.New:
                    view.DeliveryEditCheckButtons(null, true, false, false, false, false, false, true, true, true, true, null, false, null, true);
                    return;
                case DeliveryCommon.NewDeliveryState.Filled:
                case DeliveryCommon.NewDeliveryState.AfterSaving:
                    view.DeliveryEditCheckButtons(true, true, true, false, true, false, false, true, true, true, true, true, true, true, true);
                    break;
                case DeliveryCommon.NewDeliveryState.AfterPrinting:
                    view.DeliveryEditCheckButtons(true, true, false, true, true, false, false, true, true, true, true, true, true, true, true);
                    break;
                default:
                    view.DeliveryEditCheckButtons(true, true, false, false, true, false, false, true, true, true, true, true, true, true, true);
                    break;
            }
            Assert.AreEqual(state == DeliveryCommon.NewDeliveryState.Filled, view.btnApply.IsActive, $"Кнопка \"Сохранить\" ({state})");
        }
    }

    public static partial class DeliveryClosedExtensions
    {
        /// <summary>
        /// Checks the controls of the view of a sent delivery, from the data tab, in this order:
        /// "Сохранить клиента", the menu, "Удалить", "В путь", "Доставлена", "Вернуть в путь",
        /// "Закрыть", "Отменить закрытие", "Выход", the two tabs, "Отменить доставку", the order
        /// types, "Накладная", "Товарный чек", "Проблема", the comment and "Высокий риск".
        /// A null value is not checked.
        /// </summary>
        public static void DeliveryClosedCheckButtons(this IDeliveryOrderClosedView view,
            bool? saveCustomer, bool? menu, bool? deleteLine, bool? sendOnWay, bool? delivered, bool? undoDelivered,
            bool? close, bool? undoClose, bool? exit, bool? dataTab, bool? orderTab, bool? cancelDelivery,
            bool? orderTypes, bool? deliveryBill, bool? cashMemo, bool? problem, bool? comments, bool? blackListInfo)
        {
            view.OpenDeliveryDataTab();
            DeliveryViewExtensions.CheckActive(
                (saveCustomer, view.btnSaveCustomer, "кнопка \"Сохранить клиента\""),
                (menu, view.lstMenu, "меню"),
                (deleteLine, view.btnDelete, "кнопка \"Удалить\""),
                (sendOnWay, view.btnSendDelivery, "кнопка \"В путь\""),
                (delivered, view.btnDelivered, "кнопка \"Доставлена\""),
                (undoDelivered, view.btnUndoDelivered, "кнопка \"Вернуть в путь\""),
                (close, view.btnClose, "кнопка \"Закрыть\""),
                (undoClose, view.btnUndoClose, "кнопка \"Отменить закрытие\""),
                (exit, view.btnCancel, "кнопка \"Выход\""),
                (dataTab, view.btnDeliveryDataTab, "вкладка \"Доставка\""),
                (orderTab, view.btnDeliveryOrderTab, "вкладка \"Заказ\""),
                (cancelDelivery, view.btnCancelDelivery, "кнопка \"Отменить доставку\""),
                (orderTypes, view.lstOrderTypes, "типы заказа"),
                (deliveryBill, view.btnPrintDeliveryBill, "кнопка \"Накладная\""),
                (cashMemo, view.btnPrintCashMemo, "кнопка \"Товарный чек\""),
                (problem, view.btnProblem, "кнопка \"Проблема\""),
                (comments, view.txtComments, "поле \"Комментарий\""),
                (blackListInfo, view.btnBlackListInfo, "кнопка \"Высокий риск\""));
        }

        /// <summary>
        /// Checks the view of a delivery with that status, opened without edits: the stage buttons
        /// of the status, the customer's name open to edits until the delivery is finished, and no
        /// cancel, bill or comment once it is cancelled.
        /// </summary>
        public static void DelCheckActiveFieldsClosed(this IDeliveryOrderClosedView view, DeliveryStatus currentStatus)
        {
            Assert.AreEqual(currentStatus, view.Model.Status, "Проверка статуса доставки");
            var finished = currentStatus == DeliveryStatus.Closed || currentStatus == DeliveryStatus.Cancelled;
            Assert.AreEqual(!finished, view.txtCustomerName.IsActive, "Поле \"Имя клиента\"");
            var cancelled = currentStatus == DeliveryStatus.Cancelled;
            var onWay = currentStatus == DeliveryStatus.OnWay;
            var delivered = currentStatus == DeliveryStatus.Delivered;
            var courier = view.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name;
            view.DeliveryClosedCheckButtons(
                true, false, false, currentStatus == DeliveryStatus.Confirmed, onWay, delivered, onWay || delivered,
                courier && currentStatus == DeliveryStatus.Closed, true, true, true, !cancelled,
                false, !cancelled, cancelled ? null : true, true, !cancelled, true);
        }
    }
}
