using System.Collections.Generic;
using Utils.Core;

namespace Tortatia
{
    /// <summary>
    /// The measure helpers in the form the drawings and the calculators call them, on the value
    /// itself (width.Fix(), height.Max(other)).
    /// </summary>
    public static class FloatExtension
    {
        /// <summary>
        /// Truncates toward zero, as GenericService.Fix.
        /// </summary>
        public static float Fix(this float value)
        {
            return GenericService.Fix(value);
        }

        public static float Ceiling(this float value)
        {
            return MathService.Ceiling(value);
        }

        public static float Max(this float value, float other)
        {
            return MathService.Max(value, other);
        }

        /// <summary>
        /// Splits the length into pieces of at most maxLength and at least minLength, as
        /// Utility.SubLengths.
        /// </summary>
        public static List<double> SubLengths(this float length, double minLength, double maxLength)
        {
            return Utilities.Utility.SubLengths(length, minLength, maxLength);
        }
    }
}
