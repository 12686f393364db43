using System;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// What a cashier does in the edit view of a delivery.
    /// </summary>
    public static partial class DeliveryEditExtensions
    {
        private static readonly Random Random = new Random();

        private static IViewManager ViewManager => FixtureManager.Application.ViewManager;

        /// <summary>Adds one of each dish to the order.</summary>
        public static void AddProducts(this IDeliveryEditView view, params NomenclatureItem[] items)
        {
            view.OpenDeliveryOrderTab();
            foreach (var item in items)
                view.lstMenu.Click(m => m.Name == item.Name);
        }

        /// <summary>A phone number that passes the Front's format check.</summary>
        public static string GetRandomPhone(this IDeliveryEditView view) => RandomPhone();

        /// <summary>A phone number that passes the Front's format check.</summary>
        internal static string RandomPhone() => $"8999{Random.Next(1000000, 9999999)}";

        /// <summary>Fills the required customer fields with random values, and a courier delivery's address.</summary>
        public static void SetRandomRequiredCustomerProperties(this IDeliveryEditView view)
        {
            view.OpenDeliveryDataTab();
            view.txtCustomerName.Text = $"Клиент {Random.Next(100000, 999999)}";
            view.txtCustomerPhone.Text = view.GetRandomPhone();
            if (view.Model.OrderType.Name == OrderTypes.DeliveryCourier.Name)
                view.SetRandomAddress(false);
        }

        /// <summary>The customer's full name as the Front writes it on the order.</summary>
        public static string GetClientFullName(this IDeliveryEditView view, DeliveryClient client) =>
            $"{client.Name} {client.Surname}".Trim();

        /// <summary>Gives the delivery another order type.</summary>
        public static void ChoiceDeliveryType(this IDeliveryEditView view, OrderType orderType)
        {
            view.OpenDeliveryDataTab();
            view.lstOrderTypes.Click(t => t.Name == orderType.Name);
        }

        /// <summary>Saves the delivery, or prints it, which saves it too, and waits for the list.</summary>
        public static void SaveDelivery(this IDeliveryEditView view, bool withPrint = false)
        {
            if (withPrint)
            {
                view.PrintDelivery();
                return;
            }
            view.OpenDeliveryDataTab();
            view.btnApply.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>Prints the unprinted dishes for the kitchen, which stores the delivery, and waits for the list.</summary>
        /// <param name="view">The edit view of the delivery.</param>
        /// <param name="printer">Not read: the Front prints on the kitchen's printer.</param>
        public static void PrintDelivery(this IDeliveryEditView view, int printer = ChequePrinter.Local)
        {
            view.btnPrint.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>Marks the printed dishes cooked and waits for the list.</summary>
        public static void CookedDelivery(this IDeliveryEditView view)
        {
            view.btnCooked.Click();
            ViewManager.WaitForNavigate<IDeliveriesListView>();
        }

        /// <summary>
        /// Presses Close: the payment screen follows, or the permission popup when the user may
        /// not close deliveries; a sent delivery, shown in <paramref name="closedView"/>, is closed
        /// there instead.
        /// </summary>
        public static void CloseDelivery(this IDeliveryEditView view, IDeliveryOrderClosedView closedView = null)
        {
            if (closedView != null)
            {
                closedView.CloseDelivery();
                return;
            }
            view.btnCloseOrder.Click();
        }

        /// <summary>Checks the buttons of a new delivery at each stage, pickup or courier.</summary>
        public static void CheckDeliveryActiveFields(this IDeliveryEditView view, DeliveryCommon.NewDeliveryState state)
        {
            bool save, print, cooked, close;
            switch (state)
            {
                case DeliveryCommon.NewDeliveryState.INaCTIVE: (save, print, cooked, close) = (false, false, false, false); break;
                case DeliveryCommon.NewDeliveryState.ACTIVE: (save, print, cooked, close) = (true, true, false, true); break;
                case DeliveryCommon.NewDeliveryState.SAVE: (save, print, cooked, close) = (false, true, false, true); break;
                case DeliveryCommon.NewDeliveryState.PRINT: (save, print, cooked, close) = (false, false, true, true); break;
                case DeliveryCommon.NewDeliveryState.COOK: (save, print, cooked, close) = (false, false, false, true); break;
                case DeliveryCommon.NewDeliveryState.New:
                case DeliveryCommon.NewDeliveryState.Filled:
                case DeliveryCommon.NewDeliveryState.AfterSaving:
                case DeliveryCommon.NewDeliveryState.AfterPrinting:
                case DeliveryCommon.NewDeliveryState.AfterCooking:
                default:
                    CheckCourierStage(view, state);
                    return;
            }
            Assert.AreEqual(save, view.btnApply.IsActive, $"Кнопка \"Сохранить\" ({state})");
            Assert.AreEqual(print, view.btnPrint.IsActive, $"Кнопка \"Печать\" ({state})");
            Assert.AreEqual(cooked, view.btnCooked.IsActive, $"Кнопка \"Приготовлено\" ({state})");
            Assert.AreEqual(close, view.btnCloseOrder.IsActive, $"Кнопка \"Закрыть\" ({state})");
        }
    }
}
