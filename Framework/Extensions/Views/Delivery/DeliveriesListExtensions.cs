using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// What a cashier does on the deliveries list.
    /// </summary>
    public static partial class DeliveriesListExtensions
    {
        private static IViewManager ViewManager => FixtureManager.Application.ViewManager;

        /// <summary>
        /// Starts a courier delivery: for the one customer found by the query, or for a new customer
        /// when there is no query; then adds the items.
        /// </summary>
        public static IDeliveryEditView CreateDelivery(this IDeliveriesListView view, string query = null, IEnumerable<NomenclatureItem> items = null)
        {
            view.btnCreateCourierDelivery.Click();
            return StartDelivery(query, items);
        }

        /// <summary>Starts a pickup delivery, as <see cref="CreateDelivery"/> does.</summary>
        public static IDeliveryEditView CreatePickupDelivery(this IDeliveriesListView view, string query = null)
        {
            view.btnCreateSelfServiceDelivery.Click();
            return StartDelivery(query, null);
        }

        private static IDeliveryEditView StartDelivery(string query, IEnumerable<NomenclatureItem> items)
        {
            var popup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            if (string.IsNullOrEmpty(query))
            {
                // A new customer starts from an empty search, whatever text was left in it.
                if (popup.btnClearSearchString.IsActive)
                    popup.btnClearSearchString.Click();
                popup.btnCreateNew.Click();
            }
            else
            {
                popup.txtSearchString.Text = query;
                WaitHelper.WaitForState(() => popup.lstItems.Items.Count == 1, $"Поиск клиента \"{query}\" должен найти одного клиента");
                popup.lstItems.Click(popup.lstItems.Items[0]);
                popup.btnOk.Click();
            }
            var edit = ViewManager.WaitForNavigate<IDeliveryEditView>();
            if (items != null)
                edit.AddProducts(items);
            return edit;
        }

        /// <summary>Opens the listed delivery with that number.</summary>
        public static void OpenDelivery(this IDeliveriesListView view, int number)
        {
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            WaitHelper.WaitForState(() => view.lstDeliveries.Items.Any(d => d.Number == number), $"Доставка №{number} не видна в списке");
            view.lstDeliveries.Click(d => d.Number == number);
        }

        /// <summary>Checks the delivery's order type, then gives it each status in turn from the list, skipping the one it has.</summary>
        public static void ChangeDeliveryStatus(this IDeliveriesListView view, DeliveryStatus[] statuses, int number, OrderType orderType)
        {
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            var delivery = view.lstDeliveries.Items.Single(d => d.Number == number);
            Assert.AreEqual(orderType.Name, delivery.OrderType.Name, "Проверка типа заказа доставки");
            view.lstDeliveries.Select(delivery);
            foreach (var status in statuses)
            {
                if (view.lstDeliveries.Items.Single(d => d.Number == number).Status != status)
                    view.lstStatuses.Click(status);
            }
        }
    }
}
