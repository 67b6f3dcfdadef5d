/*
 * Converts between numbers or dates and the strings used for editing and storage: numeric strings
 * are normalized to a dot decimal separator, and dates are parsed and formatted with Czech (cs-CZ)
 * culture rules.
 */
using System;
using System.Globalization;

namespace RalraVel.Tools
{
    public class Conversions
    {
        /// <summary>
        /// Accepts a comma or a dot, so "3,5" parses as 3.5, but the result is printed with the
        /// current culture's separator.
        /// </summary>
        public static string MySqlDoubleStringToEditString(string s)
        {
          NumberFormatInfo provider = new NumberFormatInfo();
          provider.NumberDecimalSeparator = ".";
          return Convert.ToDouble(s.Replace(',', '.'), provider).ToString();
        }

        public static string DoubleStringToMySqlDoubleString(string s)
        {
          if (string.IsNullOrEmpty(s)) return s;
          return s.Replace(',', '.');
        }

        public static string DoubleToMySqlDoubleString(double d)
        {
          return DoubleStringToMySqlDoubleString(d.ToString());
        }

        /// <summary>
        /// A zero value formats as "0" and is returned as null when nullIfZero is true.
        /// </summary>
        public static string DoubleToEditString(double d, bool nullIfZero = true)
        {
          string res = MySqlDoubleStringToEditString(DoubleToMySqlDoubleString(d));
          if (nullIfZero && res == "0") return null;
          return res;
        }

        /// <summary>
        /// Round-trips a cs-CZ date string into the short date form; a null or empty input gives an
        /// empty string.
        /// </summary>
        public static string DateTimeToStringDate(string dt)
        {
          return DateTimeToStringDate(Conversions.StringDateToDateTime(dt));
        }

        public static string DateTimeToStringDate(DateTime? dt)
        {
          CultureInfo provider = new CultureInfo("cs-CZ");
          if (!dt.HasValue) return "";
          return dt.Value.ToString("d", provider);
        }

        public static DateTime? StringDateToDateTime(string date)
        {
          CultureInfo provider = new CultureInfo("cs-CZ");
          if (string.IsNullOrEmpty(date)) return null;
          return Convert.ToDateTime(date, provider);
        }

    }
}
