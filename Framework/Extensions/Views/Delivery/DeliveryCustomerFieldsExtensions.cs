using Brarovo.Front.Automation.Interfaces.Views;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>Checks of the customer's fields that both views of a delivery show.</summary>
    public static partial class DeliveryViewExtensions
    {
        /// <summary>Checks that none of the customer's fields can be changed.</summary>
        public static void CheckDeliveryNotEditableCustomerFields(this IDeliveryView view)
        {
            Assert.IsFalse(view.txtCustomerName.IsActive, "Поле \"Имя клиента\" должно быть недоступно для редактирования");
        }
    }

    /// <summary>Checks of the customer's fields of the edit view.</summary>
    public static partial class DeliveryEditExtensions
    {
        /// <summary>Checks that none of the customer's fields can be changed.</summary>
        public static void CheckDeliveryNotEditableCustomerFields(this IDeliveryEditView view)
        {
            DeliveryViewExtensions.CheckDeliveryNotEditableCustomerFields(view);
            Assert.IsFalse(view.txtCustomerPhone.IsActive, "Поле \"Телефон клиента\" должно быть недоступно для редактирования");
            Assert.IsFalse(view.txtCustomerSurname.IsActive, "Поле \"Фамилия клиента\" должно быть недоступно для редактирования");
            Assert.IsFalse(view.txtCustomerCard.IsActive, "Поле \"Карта клиента\" должно быть недоступно для редактирования");
            Assert.IsFalse(view.txtCustomerComment.IsActive, "Поле \"Комментарий о клиенте\" должно быть недоступно для редактирования");
        }
    }
}
