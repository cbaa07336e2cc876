/*
 * Converts DateTime to and from text: output is always the 64-bit ToBinary form, while input
 * accepts that form or several fixed day-first and year-first layouts, falling back to
 * culture-dependent parsing.
 */
using System;
using System.Drawing.Text;
using System.Globalization;

namespace Utils.Core
{
    public class DateTimeConverter : AbstractConverter
    {
        public static string DateTimeToString(System.DateTime value)
        {
            return value.ToBinary().ToString();
        }

        public override object FromText(string text, Type type)
        {
            DateTime dt;
            Int64 binary;
            // Any text that parses as an Int64 is taken as a ToBinary value, never as a date, so
            // all-digit text is not read as a compact date.
            if (Int64.TryParse(text, out binary))
                return DateTime.FromBinary(binary);

            if (DateTime.TryParseExact(text, "dd/MM/yy HH:mm:ss", CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out dt))
                return dt;

            if (DateTime.TryParseExact(text, "dd/MM/yyyy HH:mm:ss", CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out dt))
                return dt;

            if (DateTime.TryParseExact(text, "dd/MM/yyyy HH:mm:ss tt", CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out dt))
                return dt;

            if (DateTime.TryParseExact(text, "dd/MM/yyyy HH:mm:ss tt", CultureInfo.GetCultureInfo("es-MX"), DateTimeStyles.None, out dt))
                return dt;

            if (DateTime.TryParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out dt))
                return dt;

            if (DateTime.TryParseExact(text, "dd-MM-yy HH:mm:ss", CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out dt))
                return dt;

            // Last resort uses the current culture and throws FormatException when nothing fits.
            return DateTime.Parse(text);
        }

        public override string ToText(object obj, Type type)
        {
            return DateTimeToString((System.DateTime)obj);
        }

        /// <summary>
        /// The format argument is ignored; output stays the binary form so it round-trips through
        /// FromText.
        /// </summary>
        public override string ToText(string format, object obj, Type type)
        {
            return DateTimeToString((System.DateTime)obj);
        }
    }
}
