namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>A delivery customer on file.</summary>
    public class DeliveryClient
    {
        /// <summary>The first name.</summary>
        public string Name { get; set; }

        /// <summary>The last name.</summary>
        public string Surname { get; set; }

        /// <summary>The main phone.</summary>
        public string PhoneNumber { get; set; }
    }

    /// <summary>The delivery customers of the test database.</summary>
    public static class DeliveryClients
    {
        public static readonly DeliveryClient PetrSergeevich = new DeliveryClient { Name = "Петр", Surname = "Сергеевич", PhoneNumber = "+79161234567" };
    }
}
