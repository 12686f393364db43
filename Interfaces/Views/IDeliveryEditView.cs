using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The edit view of an active delivery.</summary>
    public partial interface IDeliveryEditView : IDeliveryView
    {
        IListBox<IMenuItem> lstMenu { get; }
        IListBox<IOrderItem> lstOrderItems { get; }
        IListBox<IOrderType> lstOrderTypes { get; }
        ITextBox txtCustomerPhone { get; }

        /// <summary>Saves, from the data tab.</summary>
        IButton btnApply { get; }

        /// <summary>Saves, from the order tab.</summary>
        IButton btnApplyOpened { get; }

        /// <summary>Opens the discounts and increases of the order.</summary>
        IButton btnDiscounts { get; }
        IButton btnPrint { get; }
        IButton btnCooked { get; }

        /// <summary>Opens the payment.</summary>
        IButton btnCloseOrder { get; }

        /// <summary>Takes a prepayment for the order.</summary>
        IButton btnPrepayment { get; }

        /// <summary>Leaves the delivery.</summary>
        IButton btnCancel { get; }

        /// <summary>Deletes the line selected in <see cref="lstOrderItems"/>.</summary>
        IButton btnDelete { get; }
    }
}
