/*
 * Declares what each value format supplies: Format turns a Variant into text, GetValue turns text
 * back into a Variant, and GetRegular returns a string.
 */
namespace Tortatia.MoMoney.Products
{
    using Utils;
    using Utils.Core;

    public abstract class Formatter
    {
        protected Formatter()
        {
        }

        public abstract string Format(Variant value);
        public abstract string GetRegular();
        public abstract Variant GetValue(string text);
    }
}
