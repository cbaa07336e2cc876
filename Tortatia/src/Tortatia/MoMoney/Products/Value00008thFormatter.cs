/*
 * Encodes a value as three integer digits plus one eighths digit, so 2.25 gives "002" and 2, or
 * "0022". Parsing passes the four captured digits to Utility.GetMeasure8th.
 */
using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    internal class Value00008thFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return Measure.Format8th("{0:000}{1:0}", value.floatValue);
        }

        public override string GetRegular()
        {
            return "([0-9]{4})";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(Utility.GetMeasure8th(4, text));
        }
    }
}
