namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>A delivery customer on file.</summary>
    public class DeliveryClient
    {
        /// <summary>The first name.</summary>
        public string Name { get; set; }

        /// <summary>The last name.</summary>
        public string Surname { get; set; } = string.Empty;

        /// <summary>The phones, the main one first.</summary>
        public string[] PhoneNumber { get; set; }

        /// <summary>The number of the customer's discount card.</summary>
        public string DeliveryClientCard { get; set; } = string.Empty;

        /// <summary>The comment on the customer.</summary>
        public string Other { get; set; } = string.Empty;

        /// <summary>Whether the customer is marked high-risk.</summary>
        public bool BlackList { get; set; }

        /// <summary>Why the customer was marked high-risk; null if never marked.</summary>
        public string BlackListReason { get; set; }

        /// <summary>The addresses on file, in the order they were filed.</summary>
        public ClientAddress[] Address { get; set; } = new ClientAddress[0];
    }

    /// <summary>An address of a delivery customer on file.</summary>
    public class ClientAddress
    {
        /// <summary>The city, that of the street.</summary>
        public City City => Street.City;
        /// <summary>The street.</summary>
        public Street Street { get; set; }

        /// <summary>The house number.</summary>
        public string House { get; set; } = string.Empty;

        /// <summary>The building (корпус).</summary>
        public string Building { get; set; } = string.Empty;

        /// <summary>The flat.</summary>
        public string Flat { get; set; } = string.Empty;

        /// <summary>The entrance (подъезд).</summary>
        public string Entrance { get; set; } = string.Empty;

        /// <summary>The floor.</summary>
        public string Floor { get; set; } = string.Empty;

        /// <summary>The doorphone code.</summary>
        public string Doorphone { get; set; } = string.Empty;
    }

    /// <summary>The delivery customers of the test database.</summary>
    public static class DeliveryClients
    {
        /// <summary>A customer on file with one address, ready for any delivery.</summary>
        public static readonly DeliveryClient PetrSergeevich = new DeliveryClient
        {
            Name = "Петр", Surname = "Сергеевич", PhoneNumber = new[] { "+79161234567" },
            Address = new[] { new ClientAddress { Street = Streets.LeninaMoscow, House = "1", Flat = "1", Entrance = "1", Floor = "1", Doorphone = "1" } }
        };

        /// <summary>A customer from the office with a name, patronymic and one phone.</summary>
        public static readonly DeliveryClient MariyaPavlovna = new DeliveryClient { Name = "Мария Павловна", PhoneNumber = new[] { "+79035550101" } };

        /// <summary>A customer from the office with a name, patronymic, surname and two phones.</summary>
        public static readonly DeliveryClient Kseniya = new DeliveryClient
        {
            Name = "Ксения Андреевна", Surname = "Соколова", PhoneNumber = new[] { "+79035550202", "+79265550203" },
            Other = "Звонить на второй номер"
        };

        /// <summary>A customer from the office with all data filled: two phones, a card, two addresses, a cleared high-risk mark.</summary>
        public static readonly DeliveryClient Ivan = new DeliveryClient
        {
            Name = "Иван", Surname = "Кузнецов", PhoneNumber = new[] { "+79035550301", "+79265550302" }, DeliveryClientCard = "5550301",
            Other = "Код домофона сообщит по телефону", BlackListReason = "Не забрал заказ, отметка снята",
            Address = new[]
            {
                new ClientAddress { Street = Streets.TverskayaMoscow, House = "12", Building = "2", Flat = "45", Entrance = "3", Floor = "5", Doorphone = "45К" },
                new ClientAddress { Street = Streets.ArbatMoscow, House = "7", Building = "1", Flat = "18", Entrance = "1", Floor = "2", Doorphone = "18" }
            }
        };

        /// <summary>A high-risk customer from the office whose data are all of the longest length.</summary>
        public static readonly DeliveryClient ClientWithLongData = new DeliveryClient
        {
            Name = "Константин-Александр Вольдемарович-Эммануилович",
            Surname = "Преображенский-Краснохолмский-Новодевичий-Задунайский",
            PhoneNumber = new[] { "+79035550401" },
            DeliveryClientCard = "40000000000000000401",
            Other = "Клиент просит звонить заранее, за полтора часа до доставки, подниматься на лифте только до девятого этажа, " +
                    "дальше пешком, не звонить в домофон после десяти вечера, оставлять сдачу мелкими купюрами, чек класть в пакет.",
            BlackList = true,
            BlackListReason = "Трижды не забирал заказ и не отвечал на звонки курьера, дважды отказался платить за доставленный заказ, " +
                              "грубил операторам доставки, просил внести в список высокого риска до особого распоряжения управляющего.",
            Address = new[]
            {
                new ClientAddress
                {
                    Street = Streets.LongStreetMoscow, House = "123456789/12345", Building = "корпус 12345", Flat = "1234567890",
                    Entrance = "123456", Floor = "12345", Doorphone = "1234567890#12345"
                }
            }
        };

        /// <summary>A customer deleted at the office.</summary>
        public static readonly DeliveryClient DeletedClient = new DeliveryClient { Name = "Удалён", Surname = "Удалёнов", PhoneNumber = new[] { "+79035550501" } };

        /// <summary>A customer whose name and surname prefix the names of random customers.</summary>
        public static readonly DeliveryClient Igor = new DeliveryClient { Name = "Игорь", Surname = "Игорев", PhoneNumber = new[] { "+79035550601" } };

        /// <summary>A customer whose surname random customers take.</summary>
        public static readonly DeliveryClient Pavel = new DeliveryClient { Name = "Павел", Surname = "Павлов", PhoneNumber = new[] { "+79035550701" } };
    }
}
