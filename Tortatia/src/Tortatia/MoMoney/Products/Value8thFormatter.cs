/*
 * Writes a value with Measure.Format8th's default pattern, so 1.5 gives "014", and reads one to
 * four digits back through Utility.GetMeasure8th.
 */
using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    internal class Value8thFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return Measure.Format8th(value.floatValue);
        }

        public override string GetRegular()
        {
            return "([0-9]{1,4})";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(Utility.GetMeasure8th(text));
        }
    }
}
