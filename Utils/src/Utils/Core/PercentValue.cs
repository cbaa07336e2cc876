/*
 * Formatted single value that uses the percent format, suffix " %" and ratio 100.
 */
namespace Utils.Core
{
    public class PercentValue : FormattedSingleValue
    {
        protected override SingleFormat Format() => SingleFormat.Percent;
    }
}
