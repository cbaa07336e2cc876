using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    /// <summary>
    /// One integer digit followed by one eighths digit. For example, 1.5 gives "14". The pattern
    /// expects two digits.
    /// </summary>
    internal class Value008thFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return Measure.Format8th("{0:0}{1:0}", value.floatValue);
        }

        public override string GetRegular()
        {
            return "([0-9]{2})";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(Utility.GetMeasure8th(2, text));
        }
    }
}
