namespace Brarovo.Front.Automation.Interfaces.Models
{
    /// <summary>An address on file of a customer.</summary>
    public interface ICustomerAddress
    {
        /// <summary>
        /// The address as the customer's address list shows it: "г. city, ул. street, д. house,
        /// кор. building, кв. flat, под. entrance, эт. floor, домофон doorphone".
        /// </summary>
        string DisplayName { get; }
    }
}
