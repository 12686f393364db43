using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// The customer's data in the edit view of a delivery.
    /// </summary>
    public static partial class DeliveryEditExtensions
    {
        /// <summary>
        /// Types the customer's data on the data tab; a value not given (null) is left as it is.
        /// The name comes as <paramref name="customerName"/> or <paramref name="firstName"/>, the card
        /// as <paramref name="discountsCard"/> or <paramref name="discountCard"/>.
        /// </summary>
        public static void FillDeliveryClientInfo(this IDeliveryEditView view, string customerName = null, string lastName = null,
            string phone = null, string discountsCard = null, string comment = null, string firstName = null, string discountCard = null)
        {
            view.OpenDeliveryDataTab();
            Type(view.txtCustomerName, customerName ?? firstName);
            Type(view.txtCustomerSurname, lastName);
            Type(view.txtCustomerPhone, phone);
            Type(view.txtCustomerCard, discountsCard ?? discountCard);
            Type(view.txtCustomerComment, comment);
        }

        /// <summary>Types the text into the box unless there is none to type.</summary>
        private static void Type(ITextBox textBox, string text)
        {
            if (text != null)
                textBox.Text = text;
        }
    }
}
