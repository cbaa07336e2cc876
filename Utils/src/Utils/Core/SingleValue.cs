/*
 * Float-valued BaseValue: the Text and Value setters both go through
 * SingleConverter.StringToSingle, so once a value is set, the stored object is a float. Validate
 * accepts input only if it matches a plain decimal pattern and the parsed number lies within
 * Minimum and Maximum.
 */
using System.Text.RegularExpressions;

namespace Utils.Core
{
    public class SingleValue : BaseValue
    {
        /// <summary>
        /// Allows an optional minus sign, digits, an optional period with digits, and surrounding
        /// spaces; a comma or an exponent fails. The empty string and "." also match and parse to
        /// 0.
        /// </summary>
        private const string SINGLE_REGEX = @"^\s*(\-)?\s*\d*(\.\d*)?\s*$";

        public override string Text
        {
            get
            {
                return ToText(-1);
            }
            set
            {
                base.Value = SingleConverter.StringToSingle(value);
            }
        }

        public override object Value
        {
            get
            {
                // Before any value is set the base holds null, and Convert.ToSingle(null) gives 0.
                return System.Convert.ToSingle(base.Value);
            }
            set
            {
                // The value is round-tripped through text in the current culture. A double such as
                // 1.5 written as "1,5" still parses back. A null value throws.
                base.Value = SingleConverter.StringToSingle(value.ToString());
            }
        }

        public SingleValue() { }

        public SingleValue(string text)
        {
            Text = text;
        }

        public SingleValue(float value)
        {
            Value = value;
        }

        public SingleValue(double value)
        {
            Value = value;
        }

        public float FloatValue() => (float)Value;

        public override string ToText(int Precision)
        {
            // Precision is ignored; the value is written in the current culture, and any comma is
            // then turned into a period.
            return $"{Value}".Replace(",", ".");
        }

        public override bool Validate(string Input)
        {
            if (ValidateMatch(Input))
            {
                // Text is assigned before the range check, so an input that is out of range still
                // replaces the stored value even though Validate returns false.
                Text = Input;
                if ((float)Value >= Minimum && (float)Value <= Maximum) return true;
                return false;
            }
            return false;
        }

        public override bool ValidateMatch(string Input)
        {
            // A lone "-" matches the pattern but is refused here.
            if (Input == "-") return false;
            var match = RegexSingle.Match(Input);
            return match.Success;
        }

        private static readonly Regex RegexSingle = new Regex(SINGLE_REGEX);
    }
}
