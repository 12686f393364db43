// Stand-in for the Front application: the list of deliveries with its filters and status changes.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>The deliveries list: stored deliveries, closed and cancelled ones only when asked for.</summary>
    internal sealed partial class DeliveriesListView : IDeliveriesListView
    {
        private readonly FrontApplication app;
        private readonly ListBox<IDelivery> deliveries;
        private string search = string.Empty;

        public DeliveriesListView(FrontApplication app)
        {
            this.app = app;
            deliveries = new ListBox<IDelivery>(Visible, d => Open((Delivery)d));
            lstStatuses = new ListBox<DeliveryStatus>(StatusesOfSelected, SetStatus);
            chkKeyboard = new CheckBox(() => app.KeyboardOn, on => app.KeyboardOn = on);
            chkShowClosed = new CheckBox(false);
            chkShowCancelled = new CheckBox(false);
            btnBack = new Button("Назад", null, () => app.Show(app.Operations));
            btnCreateCourierDelivery = new Button("Курьер", null, () => app.CustomerSearch.Show(app.Store.CourierType));
            btnCreateSelfServiceDelivery = new Button("Самовывоз", null, () => app.CustomerSearch.Show(app.Store.PickupType));
            txtSearchString = new TextBox(() => search, text => search = text);
            btnClearSearchString = new Button("Очистить", () => search.Length > 0, () => search = string.Empty);
        }

        public IListBox<IDelivery> lstDeliveries => deliveries;
        public IListBox<DeliveryStatus> lstStatuses { get; }
        public ICheckBox chkKeyboard { get; }
        public ICheckBox chkShowClosed { get; }
        public ICheckBox chkShowCancelled { get; }
        public IButton btnBack { get; }
        public IButton btnCreateCourierDelivery { get; }
        public IButton btnCreateSelfServiceDelivery { get; }
        public ITextBox txtSearchString { get; }
        public IButton btnClearSearchString { get; }

        private IEnumerable<IDelivery> Visible() => app.Store.Deliveries
            .Where(d => (d.Status != DeliveryStatus.Closed || chkShowClosed.IsChecked)
                        && (d.Status != DeliveryStatus.Cancelled || chkShowCancelled.IsChecked)
                        && Matches(d))
            .OrderBy(d => d.Number);

        /// <summary>Whether the delivery's address or customer contains the search text.</summary>
        private bool Matches(Delivery delivery)
        {
            var text = search.Trim();
            return text.Length == 0
                || new[] { delivery.Address.StringViewWithRegion, delivery.Customer.FullName }.Concat(delivery.Customer.Phones)
                    .Any(field => field.Contains(text, System.StringComparison.OrdinalIgnoreCase));
        }

        private Delivery Selected => deliveries.SelectedItem is Delivery d ? app.Store.Find(d.Number) : null;

        /// <summary>Opens a delivery: an active one for editing, a sent or finished one read-only.</summary>
        private void Open(Delivery delivery)
        {
            if (IsEditable(delivery))
                app.Edit.Open(delivery);
            else
                app.Closed.Open(delivery);
        }

        private static bool IsEditable(Delivery delivery) => delivery.Status == DeliveryStatus.New
            || delivery.Status == DeliveryStatus.Cooking || delivery.Status == DeliveryStatus.CookingBegin
            || delivery.Status == DeliveryStatus.CookingCompleted || delivery.Status == DeliveryStatus.Ready;

        /// <summary>Kitchen statuses for any active delivery; a pickup one can also be handed over.</summary>
        private IEnumerable<DeliveryStatus> StatusesOfSelected()
        {
            var delivery = Selected;
            if (delivery == null || delivery.IsFinished)
                return Enumerable.Empty<DeliveryStatus>();
            var statuses = new List<DeliveryStatus> { DeliveryStatus.CookingBegin, DeliveryStatus.CookingCompleted };
            if (!delivery.OrderType.IsCourier)
                statuses.Add(DeliveryStatus.Ready);
            return statuses.Where(s => s != delivery.Status);
        }

        private void SetStatus(DeliveryStatus status)
        {
            var delivery = Selected;
            delivery.Status = status;
            if (status == DeliveryStatus.Ready)
                app.Payment.Open(delivery);
        }
    }
}
