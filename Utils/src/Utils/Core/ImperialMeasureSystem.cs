/*
 * Measures lengths in inches and shows them as whole inches with reduced fractions, as feet and
 * inches, or as decimal inches, depending on MeasureUnit. Parsing uses one regex for an optional
 * sign, optional feet marked with ' and optional inches or fraction closed by ", and returns
 * inches. Surfaces are converted from square inches to square feet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Utils.Core
{
    public class ImperialMeasureSystem : MeasureSystem
    {
        /// <summary>
        /// Inches and a fraction are captured only together with the closing " mark.
        /// </summary>
        const string INCHES_REGEX = @"(?<sign>-?)\s*((?<feet>\d+)')?\s*((?<inches>\d+)?\s*((?<num>\d+)/(?<den>\d+))?(?<unit>\u0022))?";
        
        static readonly Regex RegexInches = new Regex(INCHES_REGEX);

        public enum MeasureUnitEnum
        {
            Inch,
            Feet,
            Decimal
        }

        public MeasureUnitEnum MeasureUnit;
 
        public ImperialMeasureSystem()
        {
        }

        public ImperialMeasureSystem(MeasureUnitEnum unit,int precision)
        {
            MeasureUnit = unit;
            Precision = precision;
        }

        public static ImperialMeasureSystem Create(MeasureUnitEnum unit, int precision)
        {
            return new ImperialMeasureSystem(unit, precision);
        }
        
        public override int Unit
        {
            get { return (int)MeasureUnit; }
            // The int is cast with no range check, so any value is accepted as a MeasureUnitEnum.
            set { MeasureUnit = (MeasureUnitEnum)value; }
        }

        public override string BigSuffix()
        {
            return "ft";
        }

        public override float ConvertToBig(float value)
        {
            return value * SingleFormat.Feet.Ratio;
        }

        public override string Description()
        {
            // Inch and Feet return lookup keys rather than display text; Decimal returns an empty
            // string.
            switch (MeasureUnit)
            {
                case MeasureUnitEnum.Inch:
                    return "MoDrawForm.StatusBar.Unit.Inch";
                case MeasureUnitEnum.Feet:
                    return "MoDrawForm.StatusBar.Unit.Feet";
                default:
                    return "";
            }
        }

        public override string Format(float value, int precision)
        {
            return Format(value, MeasureUnit, precision);
        }

        public static string Format(float value, MeasureUnitEnum unit, int precision)
        {
            switch (unit)
            {
                case MeasureUnitEnum.Inch:
                    return FormatInches(value, precision);
                case MeasureUnitEnum.Feet:
                    return FormatFeet(value, precision);
                case MeasureUnitEnum.Decimal:
                    return FormatDecimal(value, precision);
                default:
                    return "";
            }
        }

        public override string FormatBig(float value)
        {
            return ImperialMeasureSystem.Create(MeasureUnitEnum.Feet, 0).Format(value);
        }

        public override string FormatDefault(float value)
        {
            // Precision 8 means eighths of an inch.
            return Format(value, MeasureUnit, 8);
        }

        public static float GetFeet(float inches)
        {
            // Rounds up to whole feet: 13 inches gives 2, 12 gives 1.
            return (float)Math.Ceiling(inches / 12);
        }

        public override float GetSurface(float width, float height)
        {
            // 144 square inches per square foot, so 24 by 36 inches gives 6.
            return (width * height) / 144;
        }

        public override float Parse(string text)
        {
            return ParseImperial(text);
        }

        public override Dictionary<int, string> PrecisionItems()
        {
            // Keys are the fraction denominator passed as precision; 0 shows whole inches only.
            return new Dictionary<int, string>
            {
                { 0, "1/1\"" },
                { 2, "1/2\"" },
                { 4, "1/4\"" },
                { 8, "1/8\"" },
                { 16, "1/16\"" },
                { 32, "1/32\"" }
            };
        }

        public override Dictionary<int, string> UnitItems()
        {
            return new Dictionary<int, string>
            {
                { 0, "Inch" }
            };
        }

        public override bool Validate(string text)
        {
            // The pattern can match an empty string, so the match must cover the whole text
            // and contain feet or an inch mark.
            var trimmed = text.Trim();
            var match = RegexInches.Match(trimmed);
            return match.Success && match.Length == trimmed.Length
                && (match.Groups["feet"].Success || match.Groups["unit"].Success);
        }

        static string FormatFeet(float value, int precision)
        {
            var sign = value < 0 ? -1 : 1;
            var v = Math.Abs(value);
            var feet = (float)Math.Floor(v / 12);
            var inch = v - feet * 12;
            // Inches that round up to 12 at this precision carry into the next foot: 23.99 at
            // precision 16 gives ceil(191.84) = 192, so the result is 2'.
            if (precision > 0 && Math.Ceiling(inch * precision) >= 12 * precision)
            {
                feet++;
                inch = 0;
            }
            if (feet != 0)
            {
                if (inch == 0)
                    return string.Format("{0}'", sign * feet);
                return string.Format("{0}' {1}", sign * feet, FormatInches(inch, precision));
            }
            // Under one foot the signed original value goes to FormatInches, while with feet the
            // sign goes on the feet and the inches stay positive; 30 at precision 16 gives 2' 6"
            // and -30 gives -2' 6".
            return FormatInches(value, precision);   
        }

        /// <summary>
        /// Inches as a decimal number rounded to 1/precision, for example 98.53 at precision 16
        /// gives 98.5".
        /// </summary>
        static string FormatDecimal(float value, int precision)
        {
            return string.Format("{0}\"", Math.Round(value * precision) / precision);
        }

        static string FormatInches(float value, int precision)
        {
            var result = new StringBuilder();
            try
            {
                var sign = value < 0 ? -1 : 1;
                float r = Math.Abs(value);
                var intValue = Math.Floor(r);
                // The fraction is rounded up to 1/precision, then halved while even: 2.5 at 8
                // gives 4/8, reduced to 1/2, so 2 1/2"; precision 0 always gives numerator 0,
                // dropping the fraction.
                int numerator = (int)((Math.Ceiling((r - intValue) * precision)));
                while ((numerator % 2) == 0 & numerator != 0)
                {
                    numerator = numerator / 2;
                    precision /= 2;
                }
                // A fraction that reduces to 1/1 is carried into the whole part: 2.95 at 8 rounds
                // up to 8/8, then 1/1, giving 3".
                if (numerator == 1 & precision == 1)
                {
                    intValue++;
                    numerator = 0;
                    precision = 0;
                }
                // Zero whole inches are shown only when there is no fraction, so 0.25 at 4 gives
                // 1/4" and 0 gives 0".
                if (intValue != 0)
                {
                    result.Append(string.Format("{0}", intValue));
                }
                else if (numerator == 0)
                {
                    result.Append(string.Format("{0}", intValue));
                }
                if (numerator != 0)
                {
                    if (!string.IsNullOrEmpty(result.ToString()))
                        result.Append(' ');
                    result.AppendFormat("{0}/{1}", numerator, precision);
                }
                if (sign == -1)
                    result.Insert(0, '-');
                return string.Format("{0}\"", result);
            }
            catch (Exception)
            {
                // Any exception while building the text yields this marker instead of propagating.
                return "<overflow>";
            }
        }

        static float ParseImperial(string text)
        {
            var success = RegexInches.Match(text);
            // Because the pattern can match empty, text that does not begin with a measure still
            // succeeds and yields 0. Example: 5' 3 1/2" gives 5 * 12 + 3 + 1/2 = 63.5 inches.
            if (success.Success)
            {
                float sign = success.Groups["sign"].Value == "-" ? -1 : 1;
                int feet = ToInteger(success.Groups["feet"].Value);
                int inches = ToInteger(success.Groups["inches"].Value);
                float num = ToInteger(success.Groups["num"].Value);
                float den = ToInteger(success.Groups["den"].Value);
                // A missing or zero denominator drops the fraction instead of dividing by zero.
                if (den == 0)
                    return sign * ((feet * 12) + inches);
                return sign * ((feet * 12) + (inches + (num / den)));
            }
            return 0;
        }
        
        static int ToInteger(string Input)
        {
            if (string.IsNullOrEmpty(Input))
                return 0;

            // Digit runs too long for int make int.Parse throw OverflowException to the caller.
            return int.Parse(Input);
        }
    }
}
