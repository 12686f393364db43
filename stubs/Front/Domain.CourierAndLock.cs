// Stand-in for the Front application: what a delivery keeps of its courier, comment lines
// and locked order, and the customer's e-mail.
using System;
using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>Any member of staff can take a delivery.</summary>
    internal sealed partial class StaffUser : ICourier
    {
        public override string ToString() => Name;
    }

    /// <summary>A line may be a comment on the dish before it.</summary>
    internal sealed partial class OrderLine
    {
        /// <summary>Whether the line is a comment on the dish above it rather than a dish.</summary>
        public bool IsComment { get; set; }
    }

    /// <summary>Whether a way of removing dishes writes them off.</summary>
    internal sealed partial class RemovalType
    {
        /// <summary>Whether the dishes are taken off without being written off, which needs a card's confirmation.</summary>
        public bool WithoutWriteOff { get; set; }
    }

    /// <summary>The customer's e-mail.</summary>
    internal sealed partial class Customer
    {
        public string Email { get; set; } = string.Empty;
    }

    /// <summary>The lines of an order, as the locked order shows them.</summary>
    internal sealed partial class Order : ILockedOrder
    {
        public IList<IOrderItem> OrderItems => Items;
    }

    /// <summary>The courier, when the delivery was made and whether its order is locked.</summary>
    internal sealed partial class Delivery
    {
        public StaffUser Courier { get; set; }

        /// <summary>When the delivery was made.</summary>
        public DateTime Created { get; set; } = DateTime.Now;

        /// <summary>Whether the order was locked by sending the delivery; returning it keeps the lock.</summary>
        public bool IsLocked { get; set; }

        ILockedOrder IDelivery.LockedOrder => IsLocked ? Order : null;
    }
}
