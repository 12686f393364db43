// Stand-in for the Front application: its phone number rules.
using System.Linq;
using System.Text.RegularExpressions;

namespace Brarovo.Front.Stub
{
    /// <summary>Phone number rules: how a phone is kept, shown and checked.</summary>
    internal static class Phones
    {
        /// <summary>The message shown for a phone not in a full format.</summary>
        public const string FormatMessage = "Введите телефон в правильном формате\r\n(например: 89991112233).";

        /// <summary>
        /// The form a typed phone is kept in: digits only, with a leading plus if it was typed;
        /// 8 and ten digits become +7 and the ten digits.
        /// </summary>
        public static string Normalize(string phone)
        {
            var text = (phone ?? string.Empty).Trim();
            var digits = Digits(text);
            if (!text.StartsWith("+") && digits.Length == 11 && digits[0] == '8')
                return "+7" + digits.Substring(1);
            return (text.StartsWith("+") ? "+" : string.Empty) + digits;
        }

        /// <summary>A local number of seven digits gets +7 and the city's phone code, where the city has one.</summary>
        public static string WithCityCode(string phone, string cityCode)
        {
            var kept = Normalize(phone);
            return !string.IsNullOrEmpty(cityCode) && Regex.IsMatch(kept, @"^\d{7}$") ? "+7" + cityCode + kept : kept;
        }

        /// <summary>A phone is valid as + with 7 or 8 and ten digits, or as 8 and ten digits.</summary>
        public static bool IsValid(string phone) => Regex.IsMatch(Normalize(phone), @"^\+[78]\d{10}$");

        /// <summary>
        /// The phone as shown: the last seven digits as XXX-XX-XX (fewer digits keep the groups from the
        /// end), before them the code and, before that, the country: "+7 922 111-11-27", "554-12-61", "9-8-12".
        /// </summary>
        public static string Format(string phone)
        {
            var kept = Normalize(phone);
            var plus = kept.StartsWith("+") ? "+" : string.Empty;
            var digits = Digits(kept);
            var local = digits.Length > 7 ? digits.Substring(digits.Length - 7) : digits;
            var head = digits.Substring(0, digits.Length - local.Length);
            var localText = local;
            if (local.Length > 2)
                localText = localText.Insert(local.Length - 2, "-");
            if (local.Length > 3)
                localText = localText.Insert(System.Math.Max(local.Length - 4, 1), "-");
            if (head.Length > 3)
                head = head.Substring(0, head.Length - 3) + " " + head.Substring(head.Length - 3);
            return plus + (head.Length > 0 ? head + " " + localText : localText);
        }

        /// <summary>
        /// Two phones are the same number when their digits agree, whatever the separators, a leading
        /// 8 counting as 7 and ten digits taking the 7.
        /// </summary>
        public static bool Same(string phone, string other)
        {
            var digits = Comparable(phone);
            return digits.Length > 0 && digits == Comparable(other);
        }

        private static string Comparable(string phone)
        {
            var digits = Digits(phone);
            if (digits.Length == 10)
                return "7" + digits;
            if (digits.Length == 11 && digits[0] == '8')
                return "7" + digits.Substring(1);
            return digits;
        }

        private static string Digits(string phone) => new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
    }
}
