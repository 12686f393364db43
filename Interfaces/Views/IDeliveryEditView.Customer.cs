using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The customer fields of the edit view.</summary>
    public partial interface IDeliveryEditView
    {
        /// <summary>The customer's last name.</summary>
        ITextBox txtCustomerSurname { get; }

        /// <summary>The number of the customer's discount card.</summary>
        ITextBox txtCustomerCard { get; }

        /// <summary>The comment on the customer.</summary>
        ITextBox txtCustomerComment { get; }
    }
}
