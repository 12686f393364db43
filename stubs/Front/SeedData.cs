// Stand-in for the Front application: the data its database starts with. The tests' TestData
// mirrors it.
using System.Collections.Generic;

namespace Brarovo.Front.Stub
{
    /// <summary>Fills a new store with the users, menu, order types and customers.</summary>
    internal static class SeedData
    {
        public static void Fill(Store store)
        {
            store.Users.Add(new StaffUser { Name = "Администратор", Card = "1000001" });

            store.OrderTypes.Add(new OrderTypeInfo { Name = "Доставка курьером", IsCourier = true });
            store.OrderTypes.Add(new OrderTypeInfo { Name = "Доставка самовывоз", IsCourier = false });

            foreach (var (name, price) in new (string, decimal)[]
            {
                ("Салат", 100), ("Бутерброд", 200), ("Шашлык", 300), ("Пюре картофельное", 100),
                ("Борщ", 150), ("Биг Тейсти", 250), ("Гамбургер", 200), ("Багет", 80), ("Хлеб", 50),
                ("Драники", 200), ("Блюдо для бара", 120), ("Морс облепиховый", 90)
            })
                store.Menu.Add(new MenuItem { Name = name, Price = price });

            foreach (var name in new[] { "Со списанием", "Без списания" })
                store.RemovalTypes.Add(new RemovalType { Name = name });
            foreach (var name in new[] { "Отказ клиента", "Ошибка оператора" })
                store.CancelCauses.Add(new RemovalType { Name = name });

            store.Customers.Add(new Customer
            {
                Name = "Петр", Surname = "Сергеевич", Phones = new List<string> { "+79161234567" }
            });
        }
    }
}
