/*
 * Behaves like StringFormatter: string values pass through unchanged both ways, the pattern
 * captures a possibly empty run of word characters, and a float-holding Variant formats as "".
 */
namespace Tortatia.MoMoney.Products
{
    internal class StringXFormatter : Formatter
    {
        public StringXFormatter(int length)
        {
        }

        public override string Format(Variant value)
        {
            return value.stringValue;
        }

        public override string GetRegular()
        {
            return "(\\w*)";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(text);
        }
    }
}
