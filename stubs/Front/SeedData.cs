// Stand-in for the Front application: the data its database starts with. The tests' TestData
// mirrors it.
using System.Collections.Generic;

namespace Brarovo.Front.Stub
{
    /// <summary>Fills a new store with the users, menu, order types, customers, cities and streets.</summary>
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

            store.Customers.Add(new Customer
            {
                Name = "Петр", Surname = "Сергеевич", Phones = new List<string> { "+79161234567" }
            });

            // Moscow has more than one phone code, so a local number there gets none.
            var moscow = new CityInfo { Name = "Москва", IsDefault = true };
            var kazan = new CityInfo { Name = "Казань", PhoneCode = "843" };
            store.Cities.Add(moscow);
            store.Cities.Add(kazan);
            foreach (var name in new[] { "Ленина", "Тверская", "Арбат" })
                store.Streets.Add(new StreetInfo { Name = name, City = moscow });
        }
    }
}
