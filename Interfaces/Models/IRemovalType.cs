namespace Brarovo.Front.Automation.Interfaces.Models
{
    /// <summary>A way to remove dishes, or a cause to cancel a delivery.</summary>
    public interface IRemovalType
    {
        /// <summary>The name shown.</summary>
        string Name { get; }
    }
}
