namespace Brarovo.Front.Automation.Interfaces.Data
{
    /// <summary>The status of a delivery.</summary>
    public enum DeliveryStatus
    {
        New,
        Cooking,
        CookingBegin,
        CookingCompleted,
        Ready,
        Confirmed,
        OnWay,
        Delivered,
        Closed,
        Cancelled
    }

    /// <summary>The state of an order at the table service.</summary>
    public enum TableServiceState
    {
        New,
        ReadyToPay,
        Closed
    }
}
