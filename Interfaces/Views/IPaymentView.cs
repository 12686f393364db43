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

        /// <summary>The sum paid by card.</summary>
        ITextBox txtCard { get; }

        /// <summary>The sum paid with bonuses.</summary>
        ITextBox txtBonus { get; }
        ICheckBox chkPrintCheque { get; }
        IButton btnPay { get; }
    }
}
