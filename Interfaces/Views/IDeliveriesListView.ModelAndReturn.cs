using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The list's deliveries of the chosen time interval, and returning a sent delivery.</summary>
    public partial interface IDeliveriesListView
    {
        /// <summary>The deliveries the list knows of.</summary>
        IDeliveriesListModel Model { get; }

        /// <summary>Takes the selected sent delivery back for editing.</summary>
        IButton btnReturnDelivery { get; }
    }
}
