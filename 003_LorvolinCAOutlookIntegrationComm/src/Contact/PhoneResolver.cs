namespace Lorvolin.CA.OutlookIntegrationCommon.Contact
{
    using System.Linq;

    /// <summary>
    /// Tells whether two phone numbers, written in any form, are the same number.
    /// </summary>
    public class PhoneResolver
    {
        public static readonly PhoneResolver Instance = new PhoneResolver();

        /// <summary>
        /// Only the digits count, without leading zeros (trunk or international prefix). The
        /// numbers match when those are equal, or when one ends with the other and the shorter has
        /// at least 7 digits (a subscriber number beside the same number with its area or country
        /// code). A null or digitless number matches nothing.
        /// </summary>
        public bool CompareNumber(string number1, string number2)
        {
            string digits1 = Digits(number1);
            string digits2 = Digits(number2);
            if (digits1.Length == 0 || digits2.Length == 0)
            {
                return false;
            }

            if (digits1 == digits2)
            {
                return true;
            }

            string shorter = digits1.Length < digits2.Length ? digits1 : digits2;
            string longer = digits1.Length < digits2.Length ? digits2 : digits1;
            return shorter.Length >= 7 && longer.EndsWith(shorter);
        }

        private static string Digits(string number)
        {
            return number == null ? string.Empty : new string(number.Where(char.IsDigit).ToArray()).TrimStart('0');
        }
    }
}
