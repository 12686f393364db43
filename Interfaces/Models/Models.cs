using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Data;

namespace Brarovo.Front.Automation.Interfaces.Models
{
    /// <summary>An order type, such as courier delivery or pickup.</summary>
    public interface IOrderType
    {
        /// <summary>The name shown.</summary>
        string Name { get; }
    }

    /// <summary>A guest of an order.</summary>
    public interface IGuest
    {
        /// <summary>The guest's full name.</summary>
        string Name { get; }
    }

    /// <summary>A dish of the menu.</summary>
    public interface IMenuItem
    {
        /// <summary>The dish's name.</summary>
        string Name { get; }
    }

    /// <summary>A way of taking dishes off an order, or a cause for cancelling one.</summary>
    public interface IRemovalType
    {
        /// <summary>The name shown.</summary>
        string Name { get; }
    }

    /// <summary>A line of an order.</summary>
    public partial interface IOrderItem
    {
        /// <summary>The dish's name.</summary>
        string Name { get; }

        /// <summary>Whether the line has been printed for the kitchen.</summary>
        bool IsPrinted { get; }
    }

    /// <summary>The order of a delivery.</summary>
    public interface IOrder
    {
        /// <summary>The sum of the lines.</summary>
        decimal Sum { get; }

        /// <summary>The sum to pay: the lines with their discounts and increases.</summary>
        decimal TotalSum { get; }

        /// <summary>The guests.</summary>
        IList<IGuest> Guests { get; }

        /// <summary>The lines.</summary>
        IList<IOrderItem> Items { get; }

        /// <summary>The table-service state.</summary>
        TableServiceState State { get; }
    }

    /// <summary>The customer of a delivery.</summary>
    public partial interface ICustomer
    {
        /// <summary>The first name.</summary>
        string Name { get; }

        /// <summary>The last name.</summary>
        string Surname { get; }

        /// <summary>The phones, the main one first.</summary>
        IList<string> Phones { get; }

        /// <summary>The main phone.</summary>
        string MainPhone { get; }

        /// <summary>The number of the customer's discount card.</summary>
        string CardNumber { get; }

        /// <summary>The comment on the customer.</summary>
        string Comments { get; }

        /// <summary>Whether the customer is marked high-risk.</summary>
        bool InBlackList { get; }

        /// <summary>Why the customer was marked high-risk; null if never marked.</summary>
        string BlackListReason { get; }
    }

    /// <summary>A delivery.</summary>
    public partial interface IDelivery
    {
        /// <summary>The delivery's number.</summary>
        int Number { get; }

        /// <summary>The delivery's status.</summary>
        DeliveryStatus Status { get; }

        /// <summary>The order type.</summary>
        IOrderType OrderType { get; }

        /// <summary>The order.</summary>
        IOrder Order { get; }

        /// <summary>The customer.</summary>
        ICustomer Customer { get; }

        /// <summary>The delivery address.</summary>
        IAddress Address { get; }

        /// <summary>The comment on the delivery.</summary>
        string Comments { get; }

        /// <summary>Whether the delivery is marked as a problem.</summary>
        bool HasProblem { get; }

        /// <summary>The comment on the problem; clearing the mark keeps it.</summary>
        string ProblemComment { get; }
    }

    /// <summary>The model of a view that shows one delivery.</summary>
    public interface IDeliveryViewModel : IDelivery
    {
        /// <summary>The delivery shown.</summary>
        IDelivery Delivery { get; }

        /// <summary>The sum to pay for the delivery's order.</summary>
        decimal TotalSum { get; }
    }
}
