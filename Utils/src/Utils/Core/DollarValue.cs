/*
 * Money value whose text always uses the " $" suffix at ratio 1.
 */
namespace Utils.Core
{
    public class DollarValue : FormattedSingleValue
    {
        static readonly SingleFormat DollarFormat = new SingleFormat(" $", 1f);

        protected override SingleFormat Format() => DollarFormat;
    }
}
