using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The edit view of an active delivery.</summary>
    public partial interface IDeliveryEditView : IDeliveryView
    {
        /// <summary>The menu; a click adds the dish to the order.</summary>
        IListBox<IMenuItem> lstMenu { get; }

        /// <summary>The order's lines; a click picks one, a selection adds one to those picked.</summary>
        IListBox<IOrderItem> lstOrderItems { get; }

        /// <summary>The order types; a click gives the delivery that type.</summary>
        IListBox<IOrderType> lstOrderTypes { get; }

        /// <summary>The customer's main phone.</summary>
        ITextBox txtCustomerPhone { get; }

        /// <summary>Saves, from the data tab.</summary>
        IButton btnApply { get; }

        /// <summary>Saves, from the order tab.</summary>
        IButton btnApplyOpened { get; }

        /// <summary>Opens the discounts and increases of the order.</summary>
        IButton btnDiscounts { get; }

        /// <summary>Sends the dishes not printed yet to the kitchen, which stores the delivery.</summary>
        IButton btnPrint { get; }

        /// <summary>Marks the printed dishes cooked, which stores the delivery.</summary>
        IButton btnCooked { get; }

        /// <summary>
        /// Closes a pickup delivery: stores it and opens the payment, after the card of a user with
        /// the right when the one logged in may not close deliveries.
        /// </summary>
        IButton btnCloseOrder { get; }

        /// <summary>Takes a prepayment for the order.</summary>
        IButton btnPrepayment { get; }

        /// <summary>Leaves the delivery.</summary>
        IButton btnCancel { get; }

        /// <summary>Deletes the lines picked in <see cref="lstOrderItems"/>.</summary>
        IButton btnDelete { get; }
    }
}
