namespace Brarovo.Front.Automation.Interfaces.Data
{
    /// <summary>The status of a delivery.</summary>
    public enum DeliveryStatus
    {
        /// <summary>Made, its bill not printed yet.</summary>
        New,

        /// <summary>Its bill printed: the time to cook has come.</summary>
        Cooking,

        /// <summary>The kitchen has begun cooking it.</summary>
        CookingBegin,

        /// <summary>The kitchen has cooked it.</summary>
        CookingCompleted,

        /// <summary>A pickup delivery ready to be handed over and paid.</summary>
        Ready,

        /// <summary>A courier delivery sent, waiting for its courier.</summary>
        Confirmed,

        /// <summary>On its way with the courier.</summary>
        OnWay,

        /// <summary>Delivered to the customer, not closed yet.</summary>
        Delivered,

        /// <summary>Paid and closed.</summary>
        Closed,

        /// <summary>Cancelled.</summary>
        Cancelled
    }

    /// <summary>The state of an order at the table service.</summary>
    public enum TableServiceState
    {
        /// <summary>Being taken.</summary>
        New,

        /// <summary>Its bill printed, waiting for payment.</summary>
        ReadyToPay,

        /// <summary>Paid.</summary>
        Closed
    }
}
