// Stand-in for the Front application: its phone number rules.
using System.Text.RegularExpressions;

namespace Brarovo.Front.Stub
{
    /// <summary>Phone number rules.</summary>
    internal static class Phones
    {
        /// <summary>
        /// A phone is valid as eleven digits that begin with 8, or as "+7" or "+8" and ten digits;
        /// spaces, dashes and brackets do not count.
        /// </summary>
        public static bool IsValid(string phone) => Regex.IsMatch(Plain(phone), @"^(8\d{10}|\+[78]\d{10})$");

        /// <summary>The phone as stored: "8" and ten digits becomes "+7" and them; a phone with "+" stays as typed.</summary>
        public static string Normalize(string phone)
        {
            var plain = Plain(phone);
            return Regex.IsMatch(plain, @"^8\d{10}$") ? "+7" + plain.Substring(1) : plain;
        }

        private static string Plain(string phone) => Regex.Replace(phone ?? string.Empty, @"[\s\-()]", string.Empty);
    }
}
