using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Saving the edits of a sent delivery, its order as shown, and undoing the last stage.</summary>
    public partial interface IDeliveryOrderClosedView
    {
        /// <summary>Saves, from the data tab.</summary>
        IButton btnApply { get; }

        /// <summary>Saves, from the order tab.</summary>
        IButton btnApplyClosed { get; }

        /// <summary>The menu; a sent delivery takes no more dishes.</summary>
        IListBox<IMenuItem> lstMenu { get; }

        /// <summary>Deletes the selected line; a sent delivery keeps its lines.</summary>
        IButton btnDelete { get; }

        /// <summary>The order types; a sent delivery keeps its type.</summary>
        IListBox<IOrderType> lstOrderTypes { get; }

        /// <summary>Puts a delivered delivery back on its way.</summary>
        IButton btnUndoDelivered { get; }

        /// <summary>Reopens a closed courier delivery as delivered.</summary>
        IButton btnUndoClose { get; }
    }
}
