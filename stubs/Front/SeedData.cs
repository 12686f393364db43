// Stand-in for the Front application: the data its database starts with. The tests' TestData
// mirrors it.
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Front.Stub
{
    /// <summary>Fills a new store with the users and their rights, menu, order types, customers, discounts, cities and streets.</summary>
    internal static class SeedData
    {
        public static void Fill(Store store)
        {
            AddUser(store, "Администратор", "1000001", Rights.All.ToArray());
            AddUser(store, "Курьер", "1000003", Rights.EditDelivery, Rights.AcceptPayments);
            AddUser(store, "Менеджер АЗС", "1000004",
                Rights.EditDelivery, Rights.ManageDelivery, Rights.Print, Rights.AcceptPayments);
            AddUser(store, "Менеджер офиса", "1000005",
                Rights.EditDelivery, Rights.ManageDelivery, Rights.CloseDelivery, Rights.Print, Rights.AcceptPayments);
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

            store.RemovalTypes.Add(new RemovalType { Name = "Со списанием" });
            store.RemovalTypes.Add(new RemovalType { Name = "Без списания", WithoutWriteOff = true });
            foreach (var name in new[] { "Отказ клиента", "Ошибка оператора" })
                store.CancelCauses.Add(new RemovalType { Name = name });

            // Moscow has more than one phone code, so a local number there gets none.
            var moscow = new CityInfo { Name = "Москва", IsDefault = true };
            var kazan = new CityInfo { Name = "Казань", PhoneCode = "843" };
            store.Cities.Add(moscow);
            store.Cities.Add(kazan);
            foreach (var name in new[] { "Ленина", "Тверская", "Арбат", LongStreet })
                store.Streets.Add(new StreetInfo { Name = name, City = moscow });

            foreach (var customer in Customers(store))
                store.AddCustomer(customer);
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

        /// <summary>The customers on file, as the office sent them.</summary>
        private static IEnumerable<Customer> Customers(Store store)
        {
            Address At(string street, string house, string building, string flat, string entrance, string floor, string doorphone) =>
                new Address
                {
                    Street = store.Streets.First(s => s.Name == street), House = house, Building = building, Flat = flat,
                    Entrance = entrance, Floor = floor, Doorphone = doorphone
                };

            yield return new Customer
            {
                Name = "Петр", Surname = "Сергеевич", Phones = { "+79161234567" },
                Addresses = { At("Ленина", "1", "", "1", "1", "1", "1") }
            };
            yield return new Customer { Name = "Мария Павловна", Phones = { "+79035550101" } };
            yield return new Customer
            {
                Name = "Ксения Андреевна", Surname = "Соколова", Phones = { "+79035550202", "+79265550203" },
                Comments = "Звонить на второй номер"
            };
            yield return new Customer
            {
                Name = "Иван", Surname = "Кузнецов", Phones = { "+79035550301", "+79265550302" }, CardNumber = "5550301",
                Comments = "Код домофона сообщит по телефону", BlackListReason = "Не забрал заказ, отметка снята",
                Addresses = { At("Тверская", "12", "2", "45", "3", "5", "45К"), At("Арбат", "7", "1", "18", "1", "2", "18") }
            };
            yield return new Customer
            {
                Name = LongName, Surname = LongSurname, Phones = { "+79035550401" }, CardNumber = "40000000000000000401",
                Comments = LongComment, InBlackList = true, BlackListReason = LongReason,
                Addresses = { At(LongStreet, "123456789/12345", "корпус 12345", "1234567890", "123456", "12345", "1234567890#12345") }
            };
            yield return new Customer { Name = "Удалён", Surname = "Удалёнов", Phones = { "+79035550501" }, IsDeleted = true };
            yield return new Customer { Name = "Игорь", Surname = "Игорев", Phones = { "+79035550601" } };
            yield return new Customer { Name = "Павел", Surname = "Павлов", Phones = { "+79035550701" } };
        }

        private const string LongStreet = "Проспект Маршала Жукова-Рокоссовского и Героев Панфиловцев";
        private const string LongName = "Константин-Александр Вольдемарович-Эммануилович";
        private const string LongSurname = "Преображенский-Краснохолмский-Новодевичий-Задунайский";
        private const string LongComment =
            "Клиент просит звонить заранее, за полтора часа до доставки, подниматься на лифте только до девятого этажа, " +
            "дальше пешком, не звонить в домофон после десяти вечера, оставлять сдачу мелкими купюрами, чек класть в пакет.";
        private const string LongReason =
            "Трижды не забирал заказ и не отвечал на звонки курьера, дважды отказался платить за доставленный заказ, " +
            "грубил операторам доставки, просил внести в список высокого риска до особого распоряжения управляющего.";
    }
}
