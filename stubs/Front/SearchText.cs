// Stand-in for the Front application: how the customer search text starts a new delivery.
using System.Globalization;
using System.Text.RegularExpressions;

namespace Brarovo.Front.Stub
{
    /// <summary>The customer data that a search text gives a new delivery.</summary>
    internal static class SearchText
    {
        private static readonly TextInfo Russian = new CultureInfo("ru-RU").TextInfo;

        /// <summary>
        /// A number (digits, a leading + allowed) becomes the phone; any other text becomes the name,
        /// each word capitalised, with the phone started at the country code. No text gives nothing.
        /// </summary>
        public static Customer NewCustomer(string text)
        {
            var search = (text ?? string.Empty).Trim();
            if (search.Length == 0)
                return null;
            var customer = new Customer();
            if (Regex.IsMatch(search, @"^\+?\d+$"))
            {
                customer.Phones.Add(Phones.Normalize(search));
            }
            else
            {
                customer.Name = Russian.ToTitleCase(search);
                customer.Phones.Add("+7");
            }
            return customer;
        }
    }
}
