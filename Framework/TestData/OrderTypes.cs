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
        public static readonly OrderType DeliveryCourier = new OrderType { Name = "Доставка курьером" };
        public static readonly OrderType DeliverySelfService = new OrderType { Name = "Доставка самовывоз" };
    }
}
