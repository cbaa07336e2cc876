/*
 * Stores tenths by scaling: 2.5 is written "25" and "25" is read back as 2.5. An empty capture,
 * which the pattern allows, makes float.Parse throw.
 */
namespace Tortatia.MoMoney.Products
{
    internal class Value10xFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return (value.floatValue * 10).ToString();
        }

        public override string GetRegular()
        {
            return "([0-9]*)";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(float.Parse(text) / 10);
        }
    }
}
