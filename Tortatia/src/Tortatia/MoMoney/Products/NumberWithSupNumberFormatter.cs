using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    /// <summary>
    /// A number of a generic's description (GenericValue.GetDescription), written whole, fraction
    /// included, as DescriptionFormatter reads it back.
    /// </summary>
    internal class NumberWithSupNumberFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return Converter.SingleToString(value.floatValue);
        }

        public override string GetRegular()
        {
            return "([0-9.]*)";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(Converter.StringToSingle(text));
        }
    }
}
