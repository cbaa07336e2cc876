/*
 * Captures two or three digits only when two more digits follow, without consuming them. In
 * "12345" the capture is "123", and in "1234" it backtracks to "12". The capture is parsed as a
 * float.
 */
using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    internal class ValueFollowedBy2Formatter : Formatter
    {
        public override string Format(Variant value)
        {
            return GenericService.Fix(value.floatValue).ToString();
        }

        public override string GetRegular()
        {
            return "([0-9]{2,3}(?=[0-9]{2}))";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(float.Parse(text));
        }
    }
}
