/*
 * Turns a BigInteger into short display text by reading its decimal digits and grouping them by
 * thousands; BigToShortString takes the leading digits, two cut decimals and a unit, and GetUnit
 * maps the count of thousands to the unit name.
 */
using System.Text;

namespace Ixberex
{
    /// <summary>
    /// Short display text for big numbers: 1234567 gives "1.23M". Units go K, M, B, T, then two letters
    /// aa, ab, ... az, ba, ... for each further thousand.
    /// </summary>
    public static class BigIntToShortHelper
    {
        public enum ShortType
        {
            /// <summary>Two decimals kept: "1.50K".</summary>
            Short,
            /// <summary>For a one-line label: trailing zero decimals dropped, "1.5K", "12K".</summary>
            ShortLine,
        }

        private static readonly string[] UNITS = { "", "K", "M", "B", "T" };

        public static string BigToShortString(this BigInteger value, string suffix = "", ShortType type = ShortType.Short)
        {
            if (value == null)
            {
                return "0" + suffix;
            }

            string text = value.ToString();
            bool negative = text.StartsWith("-");
            string digits = negative ? text.Substring(1) : text;

            StringBuilder sb = new StringBuilder();
            if (negative)
            {
                sb.Append('-');
            }

            if (digits.Length <= 3)
            {
                sb.Append(digits);
            }
            else
            {
                // group counts whole thousands below the leading digits: 1234567 has 7 digits, so
                // group is 2 (M), intLength is 1 and decimals are "23", giving "1.23M".
                int group = (digits.Length - 1) / 3;
                int intLength = digits.Length - group * 3;
                // At least three digits follow intLength, so two are always there; they are cut,
                // not rounded, so 1239 gives "1.23K".
                string decimals = digits.Substring(intLength, 2);
                if (type == ShortType.ShortLine)
                {
                    decimals = decimals.TrimEnd('0');
                }
                sb.Append(digits, 0, intLength);
                if (decimals.Length > 0)
                {
                    sb.Append('.').Append(decimals);
                }
                sb.Append(GetUnit(group));
            }

            sb.Append(suffix);
            return sb.ToString();
        }

        private static string GetUnit(int group)
        {
            if (group < UNITS.Length)
            {
                return UNITS[group];
            }
            // Past T, index 0 gives "aa" (group 5) and index 26 gives "ba" (group 31).
            int index = group - UNITS.Length;
            char first = (char)('a' + index / 26 % 26);
            char second = (char)('a' + index % 26);
            return new string(new[] { first, second });
        }
    }
}
