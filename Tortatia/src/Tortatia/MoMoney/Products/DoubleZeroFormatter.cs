/*
 * Converts a value to and from a two-digit text field. Format floors first, so 7.9 becomes "07".
 * GetRegular captures exactly two digits for GetValue to parse back.
 */
using System;

namespace Tortatia.MoMoney.Products
{
    internal class DoubleZeroFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return string.Format("{0:00}", Math.Floor(value.floatValue));
        }

        public override string GetRegular()
        {
            return "([0-9]{2})";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(float.Parse(text));
        }
    }
}
