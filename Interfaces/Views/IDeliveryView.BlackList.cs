using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The high-risk mark of the customer, on both views of a delivery.</summary>
    public partial interface IDeliveryView
    {
        /// <summary>Opens the high-risk mark of the customer for editing.</summary>
        IButton btnBlackListInfo { get; }

        /// <summary>Shows the high-risk mark and its reason; empty while the customer is not marked.</summary>
        ILabel lblBlackListInfo { get; }
    }
}
