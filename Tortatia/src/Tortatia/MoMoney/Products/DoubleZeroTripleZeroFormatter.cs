/*
 * Converts a value to and from text shaped as two digits, a dot and three digits. Formatting is
 * delegated to MoMoneyAPI.Format00_000, and the regex captures that shape so GetValue can parse it
 * back.
 */
using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    internal class DoubleZeroTripleZeroFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return MoMoneyAPI.Format00_000(value.floatValue);
        }

        public override string GetRegular()
        {
            return "([0-9]{2}\\.[0-9]{3})";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(Converter.StringToSingle(text));
        }
    }
}
