/*
 * Encodes a value as a rounded, zero-padded three-digit integer, so 5 gives "005" and 12.6 gives
 * "013", and parses three captured digits back.
 */
namespace Tortatia.MoMoney.Products
{
    internal class TripleZeroFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return string.Format("{0:000}", value.floatValue);
        }

        public override string GetRegular()
        {
            return "([0-9]{3})";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(float.Parse(text));
        }
    }
}
