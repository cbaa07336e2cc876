/*
 * Closed float interval with inclusive bounds checks, plus a generator of overlapping windows.
 */
using System.Collections.Generic;

namespace Utils.Core
{
    public class VRange
    {
        public float Minimum;
        public float Maximum;

        public VRange(float minimum, float maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public bool IsBetween(float value) => value >= Minimum && value <= Maximum;
        /// <summary>
        /// Yields windows of width section, starting at start and moving by 1 each time while a
        /// window fits before end. For example, start 0, end 5 and section 2 give [0,2], [1,3],
        /// [2,4] and [3,5].
        /// </summary>
        public static IEnumerable<VRange> GetSectionsOf(float start, float end, float section)
        {
            for (float i = start; i <= end - section; ++i)
                yield return new VRange(i, i + section);
        }

        public static bool IsBetween(float value, float minimum, float maximum) => value >= minimum && value <= maximum;
        /// <summary>
        /// The interval is open at minimum and closed at maximum, so a value equal to minimum is
        /// refused.
        /// </summary>
        public static bool IsBetweenOpenClose(float value, float minimum, float maximum) => value > minimum && value <= maximum;
    }
}
