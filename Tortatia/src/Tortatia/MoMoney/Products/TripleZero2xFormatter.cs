/*
 * Handles values written as three digits, a dot and three digits, such as "012.500"; formatting
 * uses MoMoneyAPI.Format000_000 and parsing uses Converter.StringToSingle.
 */
using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    internal class TripleZero2xFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return MoMoneyAPI.Format000_000(value.floatValue);
        }

        public override string GetRegular()
        {
            return "([0-9]{3}\\.[0-9]{3})";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(Converter.StringToSingle(text));
        }
    }
}
