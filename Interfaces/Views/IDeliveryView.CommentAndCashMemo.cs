using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The delivery's comment and the customer and cash memo buttons of both views.</summary>
    public partial interface IDeliveryView
    {
        /// <summary>The comment on the delivery.</summary>
        ITextBox txtComments { get; }

        /// <summary>Files the customer's data in the customer directory.</summary>
        IButton btnSaveCustomer { get; }

        /// <summary>Prints the cash memo ("Товарный чек") of the order.</summary>
        IButton btnPrintCashMemo { get; }
    }
}
