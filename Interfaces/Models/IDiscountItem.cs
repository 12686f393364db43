namespace Brarovo.Front.Automation.Interfaces.Models
{
    /// <summary>A discount or an increase that can be put on an order.</summary>
    public interface IDiscountItem
    {
        /// <summary>The name shown.</summary>
        string Name { get; }
    }
}
