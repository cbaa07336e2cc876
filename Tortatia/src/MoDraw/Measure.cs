/*
 * Converts lengths for display: feet to inches, and inch values to text as a whole number plus a
 * reduced fraction of 32nds.
 */
using System.Text;

namespace MoDraw
{
    public class Measure
    {
        public static float Feet2Inches(float feet)
        {
            return feet * 12.0f;
        }

        public static string FormatInches(double value)
        {
            var remainder = value - System.Math.Floor(value);
            var integer = value - remainder;

            // The fraction is truncated, not rounded, to 32nds, and the loop halves both parts
            // while the numerator is even; e.g. 2.375 gives 12/32, then 6/16, then 3/8, printed as
            // 2 3/8".
            var numerator = (int)(remainder * 32);
            var denominator = 32;
            while ((numerator != 0) && (numerator % 2 == 0))
            {
                numerator /= 2;
                denominator /= 2;
            }

            var result = new StringBuilder();

            if (integer == 0)
            {
                if (remainder == 0) result.AppendFormat("{0}\"", integer);
                else result.AppendFormat("{0}/{1}\"", numerator, denominator);
            }
            else
            {
                if (remainder == 0) result.AppendFormat("{0}\"", integer);
                else result.AppendFormat("{0} {1}/{2}\"", integer, numerator, denominator);
            }

            return result.ToString();
        }
    }
}
