// Stand-in for the Front application: the customer fields of the edit view.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>The customer fields of the edit view; typing into them is an edit of the delivery.</summary>
    internal sealed partial class DeliveryEditView
    {
        private TextBox customerSurname, customerCard, customerComment;

        public ITextBox txtCustomerSurname =>
            customerSurname ??= new TextBox(() => draft.Customer.Surname, text => Edit(() => draft.Customer.Surname = text));

        public ITextBox txtCustomerCard =>
            customerCard ??= new TextBox(() => draft.Customer.CardNumber, text => Edit(() => draft.Customer.CardNumber = text));

        public ITextBox txtCustomerComment =>
            customerComment ??= new TextBox(() => draft.Customer.Comments, text => Edit(() => draft.Customer.Comments = text));
    }
}
