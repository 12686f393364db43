// Stand-in for the Front application: the data its database starts with. The tests' TestData
// mirrors it.
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Front.Stub
{
    /// <summary>Fills a new store with the users and their rights, menu, order types, customers and discounts.</summary>
    internal static class SeedData
    {
        public static void Fill(Store store)
        {
            AddUser(store, "Администратор", "1000001", Rights.All.ToArray());

            store.OrderTypes.Add(new OrderTypeInfo { Name = "Доставка курьером", IsCourier = true });
            store.OrderTypes.Add(new OrderTypeInfo { Name = "Доставка самовывоз", IsCourier = false });

            foreach (var (name, price) in new (string, decimal)[]
            {
                ("Салат", 100), ("Бутерброд", 200), ("Шашлык", 300), ("Пюре картофельное", 100),
                ("Борщ", 150), ("Биг Тейсти", 250), ("Гамбургер", 200), ("Багет", 80), ("Хлеб", 50),
                ("Драники", 200), ("Блюдо для бара", 120), ("Морс облепиховый", 90)
            })
                store.Menu.Add(new MenuItem { Name = name, Price = price });
            store.Menu.Single(m => m.Name == "Драники").Category = "Пицца";
            store.Menu.Single(m => m.Name == "Блюдо для бара").Department = "Бар";

            store.DiscountTypes.AddRange(new[]
            {
                new DiscountType { Name = "Скидка 10%", Percent = 10, IsManual = true, Cards = Cards("D10-", 10) },
                new DiscountType { Name = "Скидка 15%", Percent = 15, IsManual = true },
                new DiscountType { Name = "Скидка 50%", Percent = 50, Cards = Cards("D50-", 10) },
                new DiscountType { Name = "Скидка 100%", Percent = 100, IsManual = true },
                new DiscountType { Name = "Некомбинируемая скидка 20%", Percent = 20, IsManual = true, IsCombinable = false },
                new DiscountType { Name = "Некомбинируемая скидка 22%", Percent = 22, IsManual = true, IsCombinable = false },
                new DiscountType { Name = "Скидка на пиццу 15%", Percent = 15, IsManual = true, Category = "Пицца" },
                new DiscountType { Name = "Скидка бара 15%", Percent = 15, Department = "Бар" },
                new DiscountType { Name = "Надбавка 60%", Percent = 60, IsIncrease = true, IsManual = true }
            });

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

        /// <summary>The numbers of a discount's cards: the prefix and 0, 1, 2 and so on.</summary>
        private static List<string> Cards(string prefix, int count) =>
            Enumerable.Range(0, count).Select(i => prefix + i).ToList();
    }
}
