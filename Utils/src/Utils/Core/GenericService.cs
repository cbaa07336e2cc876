/*
 * Static helpers in the style of VB functions: truncation toward zero, evenly spaced number
 * series, two-digit hex conversion over a fixed uppercase table, and null-tolerant string parsing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Utils.Core
{
    public static class GenericService
    {
        private static readonly char[] HexCodes = new char[16] {'0','1','2','3','4','5','6','7','8','9',
                                                  'A','B','C','D','E','F'};

        public static T CreateInstance<T>()
        {
            // string has no parameterless constructor, so null is returned instead of letting
            // Activator throw.
            if (typeof(T) == typeof(string))
                return (T)(object)null;

            return Activator.CreateInstance<T>();
        }

        public static string CharToString(int expression)
        {
            return Convert.ToChar(expression).ToString();
        }

        public static void DoNothing(object value)
        {
        }

        /// <summary>
        /// Truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        public static float Fix(float expression)
        {
            if (expression >= 0)
                return (float)Math.Floor(expression);
            return (float)Math.Ceiling(expression);
        }

        public static RectangleF Get(this RectangleF rect)
        {
            return rect;
        }

        /// <summary>
        /// end is included only when the accumulated sum does not pass it; inc must be positive for
        /// the loop to finish when start &lt;= end.
        /// </summary>
        public static List<float> GetFloats(float start, float end, float inc)
        {
            var result = new List<float>();
            for (float v = start; v <= end; v += inc)
                result.Add(v);
            return result;
        }

        public static List<double> GetDoubles(double start, double end, double inc)
        {
            var result = new List<double>();
            for (double v = start; v <= end; v += inc)
                result.Add(v);
            return result;
        }

        public static List<float> GetFloatsCount(float start, float inc, int count)
        {
            var result = new List<float>();
            var v = start;
            for (int i = 0; i < count; i++)
            {
                result.Add(v);
                v += inc;
            }
            return result;
        }

        public static List<int> GetIntegers(int start, int end, int inc)
        {
            var result = new List<int>();
            for (int v = start; v <= end; v += inc)
                result.Add(v);
            return result;
        }

        public static GenericCollection<float> GetPositions(float width, int count, float spacing)
        {
            var result = new GenericCollection<float>();
            // Positions are width / count times 1 to count before MathService.FixValue with
            // spacing; width 100 and count 4 gives raw 25, 50, 75, 100, and count 0 gives an empty
            // list.
            for (int i = 1; i <= count; i++)
                result.Add(MathService.FixValue((width / count) * i, spacing));
            return result;
        }

        public static GenericCollection<float> GetPositionsMin1(float width, int count, float spacing)
        {
            // Splits into count + 1 parts and drops the last point, which equals width, so width
            // 100 and count 3 leaves raw 25, 50, 75.
            GenericCollection<float> result = GetPositions(width, count + 1, spacing);
            result.Remove(result.Last);
            return result;
        }

        public static string Hex(int expression)
        {
            // Uses only the low byte: 10 gives "0A", 255 gives "FF" and 0x1AB gives "AB".
            return string.Format("{0}{1}", HexCodes[(expression >> 4) % 16], HexCodes[expression % 16]);
        }

        public static bool IsObjectIsOrInherits(object obj, Type type)
        {
            return obj != null && type != null && type.IsInstanceOfType(obj);
        }

        public static string Mid(string expression, int start, int length)
        {
            // start is 1-based, so Mid("abcde", 2, 3) is "bcd"; null or empty text returns "".
            if (!string.IsNullOrEmpty(expression))
                return expression.Substring(start - 1, length);
            else
                return "";
        }

        public static string Replace(string text, string textOld, string textNew)
        {
            if (!string.IsNullOrEmpty(text))
                return text.Replace(textOld, textNew);
            else
                return "";
        }

        public static float RoundFix(float value, int digits)
        {
            float ten = (float)Math.Pow(10, digits);
            // Truncates to digits decimals instead of rounding: 3.149 with 2 digits gives 3.14.
            return Fix(value * ten) / ten;
        }

        public static int StringToAscii(string expression)
        {
            // Encoding.Unicode is little-endian UTF-16, so byte 0 is the low byte of the first
            // character's code; "A" gives 65.
            return System.Text.Encoding.Unicode.GetBytes(expression)[0];
        }

        public static int? StringToInt(string text)
        {
            if (text == null)
                return null;

            int value;
            if (Int32.TryParse(text, out value))
                return value;

            return null;
        }

        public static float? StringToFloat(string text, string toRemove = null)
        {
            if (text == null)
                return null;

            try
            {
                if (toRemove != null)
                    text = text.Replace(toRemove, "");

                // Any conversion exception becomes null rather than propagating.
                return Converter.StringToSingle(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static int Unhex(string expression)
        {
            if (!string.IsNullOrEmpty(expression))
                return Unhex(expression.ToCharArray()[0]) * 16 + Unhex(expression.ToCharArray()[1]);
            return 0;
        }

        private static int Unhex(char value)
        {
            for (int i = 0; i <= 15; i++)
            {
                if (HexCodes[i] == value)
                    return i;
            }
            return 0;
        }
    }
}
