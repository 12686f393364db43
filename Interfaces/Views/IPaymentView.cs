using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The payment screen.</summary>
    public interface IPaymentView
    {
        /// <summary>The sum to pay.</summary>
        ILabel lblSum { get; }

        /// <summary>The cash the guest hands over.</summary>
        ITextBox txtCash { get; }

        /// <summary>Whether the cheque is printed.</summary>
        ICheckBox chkPrintCheque { get; }

        /// <summary>
        /// Takes the payment once the sums cover what is due; a user without the right to take
        /// payments is asked for the card of one who has it.
        /// </summary>
        IButton btnPay { get; }
    }
}
