using System;
using System.Text;
using Rallato.PORep;

namespace Rallato.Common.Patient
{
    public static class PatientEnumExtensionHelper
    {
        private const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// The value in the radix (2-36) with upper-case digits, e.g. 35 in radix 36 is "Z"; a
        /// negative value gets a leading "-".
        /// </summary>
        public static string ConvertToRadixString(this int value, int radix)
        {
            string digits = ToRadix((ulong)Math.Abs((long)value), radix);
            return value < 0 ? "-" + digits : digits;
        }

        /// <summary>
        /// As ConvertToRadixString, but a negative value is written as its unsigned 32-bit
        /// pattern, so the result has digits only.
        /// </summary>
        public static string ConvertToRadixStringNegKlugde(this int value, short radix)
        {
            return ToRadix(unchecked((uint)value), radix);
        }

        /// <summary>
        /// A ten-digit phone number as "(555) 123-4567"; any other string is returned as given.
        /// </summary>
        public static string FormatPhone(this string number)
        {
            long digits;
            if (number != null && number.Length == 10 && long.TryParse(number, out digits))
                return string.Format("{0:(###) ###-####}", digits);
            return number;
        }

        private static string ToRadix(ulong value, int radix)
        {
            if (radix < 2 || radix > Digits.Length)
                throw new ArgumentOutOfRangeException("radix");
            if (value == 0)
                return "0";
            StringBuilder sb = new StringBuilder();
            while (value > 0)
            {
                sb.Insert(0, Digits[(int)(value % (ulong)radix)]);
                value /= (ulong)radix;
            }
            return sb.ToString();
        }

        /// <summary>
        /// The SSN as the practice lets it show: whole, only its last four digits ("***-**-1234"),
        /// or not at all.
        /// </summary>
        public static string MaskSSN(EShowSSN show, string ssn)
        {
            ssn = ssn ?? string.Empty;
            switch (show)
            {
                case EShowSSN.ShowAll:
                    return ssn;
                case EShowSSN.ShowLastFour:
                    string digits = ssn.Replace("-", string.Empty).Trim();
                    return digits.Length <= 4 ? digits : "***-**-" + digits.Substring(digits.Length - 4);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The status as the patient screens show it.
        /// </summary>
        public static string StringValue(EPatientStatus status)
        {
            return status == EPatientStatus.NonPatient ? "Non-Patient" : status.ToString();
        }

        /// <summary>
        /// The status StringValue shows; an unknown text is Undefined.
        /// </summary>
        public static EPatientStatus ParsePatientStatus(string text)
        {
            foreach (EPatientStatus status in Enum.GetValues(typeof(EPatientStatus)))
            {
                if (string.Equals(StringValue(status), text, StringComparison.OrdinalIgnoreCase))
                    return status;
            }
            return EPatientStatus.Undefined;
        }
    }
}

namespace Rallato.Common.Progress
{
    /// <summary>
    /// Provider ids are four characters (padded with spaces); as a number they are the four
    /// characters' codes, first character in the low byte.
    /// </summary>
    public static class ProviderEnumsExtensionHelper
    {
        public static int ConvertProviderIdToInt(string providerId)
        {
            string id = (providerId ?? string.Empty).PadRight(4).Substring(0, 4);
            int value = 0;
            for (int i = 3; i >= 0; i--)
                value = (value << 8) | (id[i] & 0xFF);
            return value;
        }

        public static string ConvertToProviderId(this int value)
        {
            char[] id = new char[4];
            for (int i = 0; i < 4; i++)
                id[i] = (char)((value >> (8 * i)) & 0xFF);
            return new string(id);
        }
    }
}
