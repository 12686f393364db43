using System.Collections.Generic;

namespace Brarovo.Front.Automation.Interfaces.Models
{
    /// <summary>A member of staff who can take a delivery to the customer.</summary>
    public interface ICourier
    {
        /// <summary>The name shown.</summary>
        string Name { get; }
    }

    /// <summary>The order of a delivery as it was locked when the delivery was sent.</summary>
    public interface ILockedOrder
    {
        /// <summary>The lines, comment lines among them.</summary>
        IList<IOrderItem> OrderItems { get; }
    }

    /// <summary>What a delivery holds from its creation on.</summary>
    public partial interface IDelivery
    {
        /// <summary>The order as locked when the delivery was sent; null before that.</summary>
        ILockedOrder LockedOrder { get; }
    }

    /// <summary>The deliveries the list knows of.</summary>
    public interface IDeliveriesListModel
    {
        /// <summary>The kept deliveries made in the time interval chosen on the list, whatever their status.</summary>
        IEnumerable<IDelivery> SelectedTimeIntervalFilteredDeliveries { get; }
    }
}
