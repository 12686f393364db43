// Stand-in for the Front application: the texts of its checks on saving a delivery.
namespace Brarovo.Front.Stub
{
    /// <summary>What the Front says when a delivery cannot be saved as it is.</summary>
    internal static class Messages
    {
        public const string RequiredFields = "Не заполнены обязательные поля доставки.";
        public const string EmptyOrder = "Заказ доставки пуст, необходимо заполнить заказ.";
        public const string GoToDeliveryTab = " Перейти на экран доставки?";
        public const string GoToOrderTab = " Перейти на экран заказа?";
    }
}
