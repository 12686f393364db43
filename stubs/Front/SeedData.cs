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

            foreach (var name in new[] { "Со списанием", "Без списания" })
                store.RemovalTypes.Add(new RemovalType { Name = name });
            foreach (var name in new[] { "Отказ клиента", "Ошибка оператора" })
                store.CancelCauses.Add(new RemovalType { Name = name });

            foreach (var customer in Customers())
                store.AddCustomer(customer);

            // Moscow has more than one phone code, so a local number there gets none.
            var moscow = new CityInfo { Name = "Москва", IsDefault = true };
            var kazan = new CityInfo { Name = "Казань", PhoneCode = "843" };
            store.Cities.Add(moscow);
            store.Cities.Add(kazan);
            foreach (var name in new[] { "Ленина", "Тверская", "Арбат" })
                store.Streets.Add(new StreetInfo { Name = name, City = moscow });
        }

        /// <summary>The customers on file, as the office sent them.</summary>
        private static IEnumerable<Customer> Customers()
        {
            yield return new Customer { Name = "Петр", Surname = "Сергеевич", Phones = { "+79161234567" } };
            yield return new Customer { Name = "Мария Павловна", Phones = { "+79035550101" } };
            yield return new Customer
            {
                Name = "Ксения Андреевна", Surname = "Соколова", Phones = { "+79035550202", "+79265550203" },
                Comments = "Звонить на второй номер"
            };
            yield return new Customer
            {
                Name = "Иван", Surname = "Кузнецов", Phones = { "+79035550301", "+79265550302" }, CardNumber = "5550301",
                Comments = "Код домофона сообщит по телефону", BlackListReason = "Не забрал заказ, отметка снята"
            };
            yield return new Customer
            {
                Name = LongName, Surname = LongSurname, Phones = { "+79035550401" }, CardNumber = "40000000000000000401",
                Comments = LongComment, InBlackList = true, BlackListReason = LongReason
            };
            yield return new Customer { Name = "Удалён", Surname = "Удалёнов", Phones = { "+79035550501" }, IsDeleted = true };
            yield return new Customer { Name = "Игорь", Surname = "Игорев", Phones = { "+79035550601" } };
            yield return new Customer { Name = "Павел", Surname = "Павлов", Phones = { "+79035550701" } };
        }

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
