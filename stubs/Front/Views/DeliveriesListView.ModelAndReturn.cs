// Stand-in for the Front application: the list's deliveries of the chosen time interval, and
// returning a sent delivery for editing.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>The list's model, and the return of a sent delivery.</summary>
    internal sealed partial class DeliveriesListView : IDeliveriesListModel
    {
        private IButton returnDelivery;

        public IDeliveriesListModel Model => this;

        /// <summary>The time interval chosen on the list: the current day.</summary>
        public IEnumerable<IDelivery> SelectedTimeIntervalFilteredDeliveries =>
            app.Store.Deliveries.Where(d => d.Created.Date == DateTime.Today);

        /// <summary>A sent delivery not yet delivered comes back for editing with its order still locked.</summary>
        public IButton btnReturnDelivery => returnDelivery ??= new Button("Вернуть заказ",
            () => Selected is Delivery d && d.IsLocked && !d.IsFinished && d.Status != DeliveryStatus.Delivered,
            () =>
            {
                var delivery = Selected;
                delivery.Status = DeliveryStatus.New;
                app.Edit.Open(delivery);
            });
    }
}
