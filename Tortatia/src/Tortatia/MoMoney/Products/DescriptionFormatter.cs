/*
 * Builds bracketed, unit-tagged numeric tokens through composite formatting. Each argument is
 * parsed from a string into a float and may be shifted, scaled or divided by an operand written in
 * the format string. It is then written as "[type:value]". A format is either an arithmetic
 * operation or a type name, never both. For example "{0:*12}" on "3" gives an "inch" token holding
 * 36, and "{0:feet}" on "3" gives a "feet" token holding 3.
 */
using System;
using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    internal class DescriptionFormatter : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Shared instance for string.Format(provider, ...). GetFormat returns this object for
        /// every requested type, so string.Format uses this ICustomFormatter for each placeholder.
        /// </summary>
        public static IFormatProvider Provider = new DescriptionFormatter();

        /// <summary>
        /// The argument must be a string, because the cast throws for any other type. The format
        /// selects both the arithmetic step and the tag, and a null format means no arithmetic and
        /// an "inch" tag.
        /// </summary>
        string ICustomFormatter.Format(string format, object arg, IFormatProvider formatProvider)
        {
            var value = GetValue((string)arg);
            value = FormatValue(format, value);

            return "[" + GetFormatType(format) + ":" + Converter.SingleToString(value) + "]";
        }

        object IFormatProvider.GetFormat(Type formatType)
        {
            return this;
        }

        /// <summary>
        /// At most one branch can apply, since a format has a single first character. Any other
        /// format, such as "feet", leaves the value unchanged.
        /// </summary>
        private float FormatValue(string format, float value)
        {
            if (format == null)
            {
                return value;
            }

            float param;
            if (format.StartsWith("+"))
            {
                param = GetParam(format);
                value += param;
            }
            if (format.StartsWith("*"))
            {
                param = GetParam(format);
                value *= param;
            }
            if (format.StartsWith("/"))
            {
                param = GetParam(format);
                // This is float division, so an operand of 0 yields infinity rather than throwing.
                value /= param;
            }

            return value;
        }

        /// <summary>
        /// Matches case-insensitively, so "FEET" also yields "feet". Unknown formats and arithmetic
        /// formats fall back to "inch".
        /// </summary>
        private string GetFormatType(string format)
        {
            if (format == null)
            {
                return "inch";
            }
            if (format.ToLower() == "feet")
            {
                return "feet";
            }
            if (format.ToLower() == "text")
            {
                return "text";
            }

            return "inch";
        }

        /// <summary>
        /// Drops the operator character and parses the rest, so "*12" gives 12.
        /// </summary>
        private float GetParam(string format)
        {
            return Converter.StringToSingle(format.Substring(1, format.Length - 1));
        }

        private float GetValue(string arg)
        {
            return Converter.StringToSingle(arg);
        }
    }
}
