/*
 * Static numeric helpers that work in degrees. Sin, Cos and Tan convert a degree input to radians,
 * while Acos, Asin, Atan2 and GetRotation return degrees, and Acos and Asin clamp their input
 * first. Next to these sit float and double comparisons, flooring and snapping, and distance from
 * a vector's components. The class also has routines that cut a length into pieces. SplitSections
 * caps each piece by a max and a min. The public GetSections cuts with the private GetSections,
 * then merges the pieces into groups no longer than a sublength. Matrix3x3 and Matrix4x4 build
 * their rotations from Sin and Cos here, so their angles are in degrees too.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace Utils.Core
{
    public class MathService
    {
        /// <summary>
        /// True only when the difference is below float.Epsilon, the smallest positive float, so
        /// any two distinct finite values compare unequal; AlmostEquals is the overload that takes
        /// a tolerance.
        /// </summary>
        public static bool Equals(float a, float b)
        {
            return Math.Abs(a - b) < float.Epsilon;
        }

        /// <summary>
        /// Same rule at double precision, so only equal values pass.
        /// </summary>
        public static bool Equals(double a, double b)
        {
            return Math.Abs(a - b) < double.Epsilon;
        }

        /// <summary>
        /// The bound is strict: a difference exactly equal to delta counts as unequal, e.g. 1 and
        /// 1.5 with delta 0.5 give false.
        /// </summary>
        public static bool AlmostEquals(float a, float b, float delta)
        {
            return Math.Abs(a - b) < delta;
        }

        public static bool NotEquals(float a, float b)
        {
            return !Equals(a, b);
        }

        /// <summary>
        /// Clamps the input into [-1, 1] first, because Math.Acos returns NaN outside it, and
        /// returns degrees, e.g. 1.0000001 gives 0 and 0.5 gives about 60.
        /// </summary>
        public static float Acos(float value)
        {
            return (float)Rad2Deg(Math.Acos(Clamp(value)));
        }

        /// <summary>
        /// Same clamp as Acos, with a result in degrees from -90 to 90, e.g. -2 gives -90.
        /// </summary>
        public static float Asin(float value)
        {
            return (float)Rad2Deg(Math.Asin(Clamp(value)));
        }

        /// <summary>
        /// Saturates to the [-1, 1] domain of Math.Acos and Math.Asin while widening to double; NaN
        /// fails both comparisons and passes through unchanged.
        /// </summary>
        private static double Clamp(float value)
        {
            double result;
            if (value > 1f)
            {
                result = 1.0;
            }
            else
            {
                if (value < -1f)
                {
                    result = -1.0;
                }
                else
                {
                    result = (double)value;
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps Math.Atan2's (y, x) argument order; the result is in degrees from -180 to 180,
        /// e.g. (1, -1) gives 135.
        /// </summary>
        public static float Atan2(float y, float x)
        {
            return (float)Rad2Deg(Math.Atan2((double)y, (double)x));
        }

        public static double Atan2(double y, double x)
        {
            return Rad2Deg(Math.Atan2(y, x));
        }

        public static float Ceiling(float value)
        {
            return (float)Math.Ceiling((double)value);
        }

        public static float Cos(float angle)
        {
            return (float)Math.Cos(Deg2Rad(angle));
        }

        public static double Deg2Rad(double angle)
        {
            return angle * Deg2RadRatio;
        }

        /// <summary>
        /// Brings an angle into [0, 360) by adding or removing whole turns, e.g. 725 gives 5 and
        /// -30 gives 330; each loop pass moves one turn, so the cost grows with the size of the
        /// angle.
        /// </summary>
        public static float FixAngle(float angle)
        {
            while (angle >= 360f)
            {
                angle -= 360f;
            }
            while (angle < 0f)
            {
                angle += 360f;
            }
            return angle;
        }

        /// <summary>
        /// Snaps a value to the nearest multiple of spacing by adding half a step before Floor, e.g.
        /// value 7, spacing 5 gives Floor(1.9) * 5 = 5. Zero spacing returns the value unchanged.
        /// </summary>
        public static float FixValue(float value, float spacing)
        {
            float result;
            if (!spacing.Equals(0f))
            {
                result = (float)Math.Floor(value / spacing + 0.5f) * spacing;
            }
            else
            {
                result = value;
            }
            return result;
        }

        public static float Floor(float value)
        {
            return (float)Math.Floor((double)value);
        }

        /// <summary>
        /// Floors before the int cast, so negatives go down: -1.5 gives -2, where a plain cast
        /// would give -1.
        /// </summary>
        public static int FloorInt(float value)
        {
            return (int)MathService.Floor(value);
        }

        public static int FloorInteger(double value)
        {
            return (int)Math.Floor(value);
        }

        /// <summary>
        /// Floors to a multiple of roundingValue, e.g. 17 with 5 gives Floor(3.4) * 5 = 15, and -2
        /// with 5 gives -5.
        /// </summary>
        public static int FloorInt(float value, float roundingValue)
        {
            return (int)(MathService.Floor(value / roundingValue) * roundingValue);
        }

        public static float GetDistance(float x, float y)
        {
            return MathService.Sqrt(x * x + y * y);
        }

        public static double GetDistance(double x, double y)
        {
            return MathService.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// Euclidean distance between the two points, computed through the component overload.
        /// </summary>
        public static float GetDistance(PointF pointA, PointF pointB)
        {
            return MathService.GetDistance(pointB.X - pointA.X, pointB.Y - pointA.Y);
        }

        /// <summary>
        /// Angle of the vector (x, y) in degrees, with the arguments swapped into Atan2's (y, x)
        /// order, e.g. (0, 1) gives 90.
        /// </summary>
        public static float GetRotation(float x, float y)
        {
            return MathService.Atan2(y, x);
        }

        public static double GetRotation(double x, double y)
        {
            return MathService.Atan2(y, x);
        }

        /// <summary>
        /// Cuts length into pieces of at most minlength, then merges consecutive pieces into groups
        /// while the running sum stays within sublength. With reverse, the short leftover piece
        /// comes first; without it, the leftover is merged into the piece before it. Example:
        /// length 25 with minlength 10 cuts 10, 10, 5. With sublength 20, reversed that is 5, 10,
        /// 10, grouped as 15, 10. Not reversed it becomes 10, 15, grouped as 10, 15.
        /// </summary>
        public static List<float> GetSections(float length, float sublength, float minlength, bool reverse = true)
        {
            List<float> groups = new List<float>();
            float group = 0f;
            List<float> sections = MathService.GetSections(length, minlength);
            if (reverse)
            {
                sections.Reverse();
            }
            else
            {
                // Merging needs two pieces; a single piece is left as it is.
                if (sections.Count > 1)
                {
                    // Remove deletes the first equal value, not the last. Every piece but the last
                    // equals minlength, so the list ends the same as if the tail itself had been
                    // removed.
                    float lastPiece = sections.Last<float>();
                    sections.Remove(lastPiece);
                    lastPiece += sections.Last<float>();
                    sections.Remove(sections.Last<float>());
                    sections.Add(lastPiece);
                }
            }
            foreach (float piece in sections)
            {
                // Closes the current group and starts a new one with this piece once adding the
                // piece would go past sublength.
                if (group + piece > sublength)
                {
                    groups.Add(group);
                    group = piece;
                }
                else
                {
                    group += piece;
                }
            }
            // The last open group is added only when it is non-zero, so length 0 gives an empty
            // list.
            if (!group.Equals(0f))
            {
                groups.Add(group);
            }
            return groups;
        }

        /// <summary>
        /// True when b's start or end lies strictly inside a's span (xa, xa + wa), or when b covers
        /// a entirely. Example: a at 0 with width 10 and b at -5 with width 20 have no endpoint
        /// inside, but b covers a, so the result is true. b at 10 with width 5 only touches a's end
        /// and gives false.
        /// </summary>
        public static bool IsBMaskA(float xa, float wa, float xb, float wb)
        {
            bool result;
            if (MathService.IsBetween(xb, xa, wa) || MathService.IsBetween(xb + wb, xa, wa))
            {
                result = true;
            }
            else
            {
                result = (xb <= xa && xb + wb >= xa + wa);
            }
            return result;
        }

        public static float Max(float val1, float val2)
        {
            return Math.Max(val1, val2);
        }

        /// <summary>
        /// Clamps value into [min, max]; if min is greater than max the result is max.
        /// </summary>
        public static int MinMax(int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static double Rad2Deg(double angle)
        {
            return angle * Rad2DegRatio;
        }

        /// <summary>
        /// Uses Math.Round's default midpoint rule, which rounds halves to even, e.g. 2.5 at 0
        /// digits gives 2.
        /// </summary>
        public static float Round(float value, int digits)
        {
            return (float)Math.Round((double)value, digits);
        }

        public static float Sin(float angle)
        {
            return (float)Math.Sin(Deg2Rad(angle));
        }

        /// <summary>
        /// Splits length into pieces of at most max without leaving a remainder shorter than min.
        /// Example: 25, max 10, min 3 gives 10,10,5. 21, 10, 3 gives 10,8,3: one full piece is
        /// given up so the tail is min and the rest is length - fullCount*max - min.
        /// </summary>
        public static IEnumerable<float> SplitSections(float length, float max, float min)
        {
            List<float> list = new List<float>();
            if (length <= max)
            {
                list.Add(length);
            }
            else
            {
                // Only reached when length > max, so fullCount is at least 1.
                int fullCount = (int)Math.Floor((double)(length / max));
                float remainder = length % max;
                // Exact multiples give only full pieces, e.g. 30 with max 10 gives 10, 10, 10.
                if (remainder.Equals(0f))
                {
                    for (int i = 0; i < fullCount; i++)
                    {
                        list.Add(max);
                    }
                }
                else if (remainder >= min)
                {
                    int j;
                    for (j = 0; j < fullCount; j++)
                    {
                        list.Add(max);
                    }
                    list.Add(remainder);
                }
                else
                {
                    // After one full piece is dropped, the two tail pieces together hold max +
                    // remainder, so the piece before min is max + remainder - min, e.g. 10 + 1 - 3
                    // = 8 for length 21.
                    fullCount--;
                    int k;
                    for (k = 0; k < fullCount; k++)
                    {
                        list.Add(max);
                    }
                    list.Add(length - (float)fullCount * max - min);
                    list.Add(min);
                }
            }
            return list;
        }

        public static float Sqrt(float value)
        {
            return (float)Math.Sqrt((double)value);
        }

        public static double Sqrt(double value)
        {
            return Math.Sqrt(value);
        }

        public static float Tan(float angle)
        {
            return (float)Math.Tan(Deg2Rad(angle));
        }

        /// <summary>
        /// Cuts length into full sublength pieces followed by any shorter leftover, e.g. 25 by 10
        /// gives 10, 10, 5, and a length of 0 or less gives an empty list. The loop ends only when
        /// length reaches 0, so sublength must be positive.
        /// </summary>
        private static List<float> GetSections(float length, float sublength)
        {
            List<float> list = new List<float>();
            while (length > 0f)
            {
                if (length >= sublength)
                {
                    list.Add(sublength);
                    length -= sublength;
                }
                else
                {
                    list.Add(length);
                    length = 0f;
                }
            }
            return list;
        }

        private const double Deg2RadRatio = 0.017453292519943295;

        private const double Rad2DegRatio = 57.29577951308232;


        /// <summary>
        /// Lazily yields the centres of count equal slots across totalWidth, e.g. 100 with 4 gives
        /// 12.5, 37.5, 62.5, 87.5. A count of 0 yields nothing, and a negative count makes
        /// Enumerable.Range throw when enumeration starts.
        /// </summary>
        public static IEnumerable<double> GetPositions(double totalWidth, int count)
        {
            double distance = totalWidth / (double)count;
            double position = distance / 2.0;
            foreach (int index in Enumerable.Range(1, count))
            {
                yield return position;
                position += distance;
            }
            yield break;
        }

        /// <summary>
        /// Strict at both ends: v equal to x or to x + w counts as outside.
        /// </summary>
        private static bool IsBetween(float v, float x, float w)
        {
            return v > x && v < x + w;
        }
    }
}
