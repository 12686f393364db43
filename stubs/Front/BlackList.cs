// Stand-in for the Front application: when a high-risk customer is warned about.
using System.Linq;

namespace Brarovo.Front.Stub
{
    /// <summary>The customer's name as the high-risk warnings write it.</summary>
    internal sealed partial class Customer
    {
        public string SurnameAndName => $"{Surname} {Name}".Trim();
    }

    /// <summary>The high-risk warnings, which look at the customers on file.</summary>
    internal sealed partial class Store
    {
        /// <summary>The warning when a high-risk customer is chosen for a delivery.</summary>
        public static string CustomerWarning(Customer customer) =>
            $"Клиент «{customer.SurnameAndName}» находится в статусе \"высокий риск\".";

        /// <summary>
        /// The warning due when a delivery is saved for the first time: another high-risk customer on
        /// file has its phone, its card or its address (a customer's own marks before a place that a
        /// household shares), or its own customer is on file as high-risk and is still marked. Null
        /// when there is none.
        /// </summary>
        public string BlackListWarning(Delivery delivery)
        {
            var customer = delivery.Customer;
            var others = Customers.Where(c => c.InBlackList && !c.IsDeleted && c.Id != customer.Id).ToList();
            var phoneOwner = others.FirstOrDefault(c => c.Phones.Any(p => customer.Phones.Any(typed => Phones.Same(p, typed))));
            if (phoneOwner != null)
                return OwnerWarning("Телефон", phoneOwner);
            var cardOwner = others.FirstOrDefault(c => !string.IsNullOrEmpty(c.CardNumber) && c.CardNumber == customer.CardNumber);
            if (cardOwner != null)
                return OwnerWarning("Номер карты", cardOwner);
            var addressOwner = others.FirstOrDefault(c => c.Addresses.Any(a => Customer.SamePlace(a, delivery.Address)));
            if (addressOwner != null)
                return OwnerWarning("Адрес", addressOwner);
            var kept = OnFile(customer);
            if (kept != null && kept.InBlackList && customer.InBlackList)
                return CustomerWarning(kept);
            return null;
        }

        private static string OwnerWarning(string what, Customer owner) =>
            $"{what} принадлежит клиенту «{owner.SurnameAndName}» в статусе \"высокий риск\".";
    }
}
