namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>A city of the street directory.</summary>
    public class City
    {
        /// <summary>The city's name.</summary>
        public string Name { get; set; }
    }

    /// <summary>The cities of the test database.</summary>
    public static class Cities
    {
        /// <summary>The default city: a new street goes here unless another city is chosen.</summary>
        public static readonly City Moscow = new City { Name = "Москва" };
        /// <summary>A city with its own phone code.</summary>
        public static readonly City Kazan = new City { Name = "Казань" };
    }
}
