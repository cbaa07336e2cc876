/*
 * Like ValueFollowedBy2Formatter, but four digits must follow the capture: "1234567" captures
 * "123", while "123456" backtracks to "12".
 */
using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    internal class ValueFollowedBy4Formatter : Formatter
    {
        public override string Format(Variant value)
        {
            return GenericService.Fix(value.floatValue).ToString();
        }

        public override string GetRegular()
        {
            return "([0-9]{2,3}(?=[0-9]{4}))";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(float.Parse(text));
        }
    }
}
