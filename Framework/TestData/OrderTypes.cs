namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>An order type.</summary>
    public class OrderType
    {
        /// <summary>The type's name.</summary>
        public string Name { get; set; }
    }

    /// <summary>The order types of the test database.</summary>
    public static class OrderTypes
    {
        /// <summary>A courier takes the order to the customer's address.</summary>
        public static readonly OrderType DeliveryCourier = new OrderType { Name = "Доставка курьером" };

        /// <summary>Pickup: the customer takes the order at the cafe.</summary>
        public static readonly OrderType DeliverySelfService = new OrderType { Name = "Доставка самовывоз" };
    }
}
