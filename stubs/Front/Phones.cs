// Stand-in for the Front application: its phone number rules.
using System.Linq;

namespace Brarovo.Front.Stub
{
    /// <summary>Phone number rules.</summary>
    internal static class Phones
    {
        /// <summary>A phone is valid with ten digits, or eleven that begin with 7 or 8.</summary>
        public static bool IsValid(string phone)
        {
            var digits = new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
            return digits.Length == 10 || (digits.Length == 11 && (digits[0] == '7' || digits[0] == '8'));
        }
    }
}
