// Stand-in for the Front application: the data its database starts with. The tests' TestData
// mirrors it.
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Front.Stub
{
    /// <summary>Fills a new store with the users and their rights, menu, order types and customers.</summary>
    internal static class SeedData
    {
        public static void Fill(Store store)
        {
            AddUser(store, "Администратор", "1000001", Rights.All.ToArray());
            AddUser(store, "Курьер", "1000003", Rights.EditDelivery, Rights.AcceptPayments);
            AddUser(store, "Менеджер АЗС", "1000004", Rights.EditDelivery, Rights.ManageDelivery, Rights.AcceptPayments);
            AddUser(store, "Менеджер офиса", "1000005",
                Rights.EditDelivery, Rights.ManageDelivery, Rights.CloseDelivery, Rights.AcceptPayments);
            AddUser(store, "Официант", "1000006", Rights.CloseDelivery);

            store.OrderTypes.Add(new OrderTypeInfo { Name = "Доставка курьером", IsCourier = true });
            store.OrderTypes.Add(new OrderTypeInfo { Name = "Доставка самовывоз", IsCourier = false });

            foreach (var (name, price) in new (string, decimal)[]
            {
                ("Салат", 100), ("Бутерброд", 200), ("Шашлык", 300), ("Пюре картофельное", 100),
                ("Борщ", 150), ("Биг Тейсти", 250), ("Гамбургер", 200), ("Багет", 80), ("Хлеб", 50),
                ("Драники", 200), ("Блюдо для бара", 120), ("Морс облепиховый", 90)
            })
                store.Menu.Add(new MenuItem { Name = name, Price = price });

            store.Customers.Add(new Customer
            {
                Name = "Петр", Surname = "Сергеевич", Phones = new List<string> { "+79161234567" }
            });
        }

        private static void AddUser(Store store, string name, string card, params Right[] rights)
        {
            var user = new StaffUser { Name = name, Card = card };
            user.Rights.UnionWith(rights);
            store.Users.Add(user);
        }
    }
}
