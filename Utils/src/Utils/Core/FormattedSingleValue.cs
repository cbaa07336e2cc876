/*
 * Float value shown and entered as text with a unit suffix and a scale ratio from a SingleFormat:
 * text shows Value times Ratio, and matched input is divided by Ratio before storing. Subclasses
 * replace the format by overriding Format(), so for them the format given to the constructor is
 * not used.
 */
using System;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

namespace Utils.Core
{
    public class FormattedSingleValue : SingleValue
    {
        private readonly SingleFormat privateFormat = new SingleFormat("", 1f);

        public FormattedSingleValue()
        {
        }

        public FormattedSingleValue(SingleFormat format)
        {
            privateFormat = format;
        }

        public override string Text
        {
            get { return ToText(-1); }
            set
            {
                try
                {
                    // Group 1 holds the signed number, and a bare "." or empty number stores 0;
                    // text the pattern rejects is parsed whole without dividing by Ratio, and any
                    // failure leaves Value unchanged.
                    var Match = GetRegEx().Match(value);
                    if (Match.Success)
                    {
                        if (!string.IsNullOrEmpty(Match.Groups[1].Value) && Match.Groups[1].Value != ".")
                            Value = Converter.StringToSingle(Match.Groups[1].Value) / Format().Ratio;
                        else
                            Value = 0;
                    }
                    else
                    {
                        Value = Converter.StringToSingle(value);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public static FormattedSingleValue FromText(SingleFormat format, string text)
        {
            return new FormattedSingleValue(format) {Text = text};
        }

        public static FormattedSingleValue FromValue(SingleFormat format, float value)
        {
            return new FormattedSingleValue(format) {Value = value};
        }

        public override string ToText(int precision)
        {
            // Commas are replaced by dots so output uses a dot separator whatever the culture.
            return string.Format(PrecisionFormat(precision), (float)Value * Format().Ratio).Replace(",", ".");
        }

        public override bool ValidateMatch(string input)
        {
            return GetRegEx().Match(input).Success;
        }

        protected virtual SingleFormat Format()
        {
            return privateFormat;
        }

        protected string FormatRegex()
        {
            return @"^\s*((\-)?\s*((\d*)(\.\d*)?))\s*" + GetFormattedSuffix() + @"\s*$";
        }

        protected Regex GetRegEx()
        {
            return new Regex(FormatRegex());
        }

        string GetFormattedSuffix()
        {
            // The suffix is trimmed so surrounding spaces are optional in input, and '$' is
            // escaped because it is an end anchor in regex syntax.
            return "(" + Format().Suffix.Trim().Replace("$", @"\$") + ")";
        }

        /// <summary>
        /// -1 gives default float text, a positive value fixed decimals, other values at most
        /// |precision| decimals; e.g. 3.5 with " $" at precision 2 is "3.50 $", at -3 "3.5 $".
        /// </summary>
        string PrecisionFormat(int precision)
        {
            if (precision == -1)
                return "{0}" + Format().Suffix;
            if (precision > 0)
                return "{0:0." + new string('0', precision) + "}" + Format().Suffix;
            return "{0:0." + new string('#', Math.Abs(precision)) + "}" + Format().Suffix;
        }
    }
}
