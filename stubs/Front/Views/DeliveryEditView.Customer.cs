// Stand-in for the Front application: the customer fields of the edit view.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>
    /// The customer fields of the edit view; typing into them is an edit of the delivery, for a user
    /// with the right to change the customer's data.
    /// </summary>
    internal sealed partial class DeliveryEditView
    {
        private TextBox customerSurname, customerCard, customerComment;

        public ITextBox txtCustomerSurname =>
            customerSurname ??= new TextBox(() => draft.Customer.Surname, text => Edit(() => draft.Customer.Surname = text), CustomerEditable);

        public ITextBox txtCustomerCard =>
            customerCard ??= new TextBox(() => draft.Customer.CardNumber, text => Edit(() => draft.Customer.CardNumber = text), CustomerEditable);

        public ITextBox txtCustomerComment =>
            customerComment ??= new TextBox(() => draft.Customer.Comments, text => Edit(() => draft.Customer.Comments = text), CustomerEditable);

        /// <summary>A customer with addresses on file picks one of them, or goes on to the street search.</summary>
        private void ChooseAddress()
        {
            if (draft.Customer.Addresses.Count == 0)
            {
                ChooseStreet();
                return;
            }
            app.CustomerAddressSearch.Show(draft.Customer.Addresses, address => Edit(() => draft.Address = address.Clone()), ChooseStreet);
        }
    }
}
