/*
 * Static helpers for lists and for length arithmetic: adding without duplicates, visiting adjacent
 * pairs, splitting a length into pieces, counting drill holes, and rounding lengths up to steps,
 * listed sizes or whole feet. The methods share no state.
 */
using System;
using System.Collections.Generic;

namespace Tortatia.Utilities
{
    public static class Utility
    {
        #region Public Delegates

        public delegate void TwinDelegate<T>(T a, T b);

        #endregion

        #region Public Methods

        public static void AddUnique<T>(this List<T> items, T item)
        {
            // Contains scans the whole list and compares with the type's Equals.
            if (items.Contains(item))
            {
                return;
            }

            items.Add(item);
        }

        public static void ForEachTwin<T>(this List<T> values, TwinDelegate<T> fnct)
        {
            // Visits each adjacent pair once, so [a,b,c] calls fnct with (a,b) and then (b,c); a
            // list of fewer than two items calls it never.
            for (int index = 0; index < values.Count - 1; index++)
            {
                fnct(values[index], values[index + 1]);
            }
        }

        public static List<double> GetBalancedSubLengths(double length, double maxLength)
        {
            List<double> values = new List<double>();

            int subCount = (int)Math.Ceiling(length / maxLength);

            double endMin = Math.Floor(length / subCount);
            double endMax = Math.Ceiling(length / subCount);

            double lengthMin = length - endMin * (subCount - 1);
            double lengthMax = length - endMax * (subCount - 1);

            double diffmin = Math.Abs(endMin - lengthMin);
            double diffMax = Math.Abs(endMax - lengthMax);

            double subStock;
            double endStock;
            // Chooses between whole-number shares rounded up or down, and the last piece takes the
            // remainder. The rounded-up share wins when its last piece fits within maxLength and
            // is at least as close to the other pieces, or when the rounded-down last piece is
            // longer than maxLength. Example: 100 with max 40 gives 3 pieces; shares 33 and 34
            // leave last pieces of 34 and 32, which differ by 1 and 2, so the result is 33, 33,
            // 34.
            if ((lengthMax <= maxLength) && (diffMax <= diffmin) || (lengthMin > maxLength))
            {
                subStock = endMax;
                endStock = lengthMax;
            }
            else
            {
                subStock = endMin;
                endStock = lengthMin;
            }

            for (int index = 0; index < subCount - 1; index++)
            {
                values.Add(subStock);
            }

            values.Add(endStock);

            return values;
        }

        public static int GetDrillHoles(double length, double distance)
        {
            // Never fewer than two holes; 50 with distance 12 gives ceil(4.17) = 5.
            return (int)Math.Max(2, Math.Ceiling(length / distance));
        }

        public static double GetIncrementalValue(double length, double increment)
        {
            // Rounds up to the next multiple, so 50 with increment 12 gives 60.
            return Math.Ceiling(length / increment) * increment;
        }

        public static double GetIncrementalValue(double length, params double[] values)
        {
            // Returns the first value, in argument order, that is at least length, which is not
            // always the smallest such value; if none qualifies, length is returned unchanged.
            foreach (var value in values)
            {
                if (value >= length)
                {
                    return value;
                }
            }

            return length;
        }

        public static double Inches2Feet(double length)
        {
            // Rounds up to whole feet, so 13 inches gives 2.
            return Math.Ceiling(length / 12);
        }

        public static List<double> SubLengths(double length, double minLength, double maxLength)
        {
            List<double> values = new List<double>();

            double remaining = length;
            // Cuts full maxLength pieces while the rest is exactly maxLength or still leaves at
            // least minLength after one more full piece.
            while ((remaining == maxLength) || (remaining >= minLength + maxLength))
            {
                values.Add(maxLength);
                remaining -= maxLength;
            }

            // A rest between maxLength and minLength+maxLength becomes a minLength piece plus the
            // remainder; 22 with min 4 and max 10 gives 10, 4, 8.
            if (remaining > maxLength)
            {
                values.Add(minLength);
                remaining = remaining - minLength;
                values.Add(remaining);
                return values;
            }

            // A zero rest adds nothing, so 20 with max 10 gives only 10, 10.
            if (remaining != 0)
            {
                values.Add(remaining);
            }

            return values;
        }

        #endregion
    }
}
