namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>A street of the directory.</summary>
    public class Street
    {
        /// <summary>The street's name.</summary>
        public string Name { get; set; }

        /// <summary>The city the street belongs to.</summary>
        public City City { get; set; }
    }

    /// <summary>The streets of the test database.</summary>
    public static class Streets
    {
        /// <summary>Ленина, Moscow.</summary>
        public static readonly Street LeninaMoscow = new Street { Name = "Ленина", City = Cities.Moscow };

        /// <summary>Тверская, Moscow.</summary>
        public static readonly Street TverskayaMoscow = new Street { Name = "Тверская", City = Cities.Moscow };

        /// <summary>Арбат, Moscow.</summary>
        public static readonly Street ArbatMoscow = new Street { Name = "Арбат", City = Cities.Moscow };

        /// <summary>The street with the longest name.</summary>
        public static readonly Street LongStreetMoscow = new Street { Name = "Проспект Маршала Жукова-Рокоссовского и Героев Панфиловцев", City = Cities.Moscow };
    }
}
