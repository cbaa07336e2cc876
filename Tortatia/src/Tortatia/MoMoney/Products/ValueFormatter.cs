/*
 * Writes a value through GenericService.Fix and reads digits back as a float. Text that
 * float.Parse rejects, including the empty string the pattern allows, reads as 0 instead of
 * throwing, so "42" gives 42 and "" gives 0.
 */
using System;

using Utils.Core;

using Serilog;

namespace Tortatia.MoMoney.Products
{
    internal class ValueFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return GenericService.Fix(value.floatValue).ToString();
        }

        public override string GetRegular()
        {
            return "([0-9]*)";
        }

        public override Variant GetValue(string text)
        {
            try
            {
                return new Variant(float.Parse(text));
            }
            catch (Exception)
            {

            }
            return new Variant(0);
        }
    }
}
