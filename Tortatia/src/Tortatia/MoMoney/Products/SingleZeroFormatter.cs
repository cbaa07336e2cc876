/*
 * Encodes a value as one digit and parses it back: Format rounds to the nearest integer, so 7.4
 * gives "7".
 */
namespace Tortatia.MoMoney.Products
{
    internal class SingleZeroFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return string.Format("{0:0}", value.floatValue);
        }

        public override string GetRegular()
        {
            return "([0-9]{1})";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(float.Parse(text));
        }
    }
}
