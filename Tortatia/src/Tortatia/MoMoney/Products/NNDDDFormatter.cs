/*
 * Encodes a value as two integer digits followed by three thousandths digits and parses it back.
 * The static constructor fills Cache so that GetValue maps the fraction digits of each
 * thirty-second back to its exact value.
 */
using System;
using System.Linq;

using System.Collections.Generic;

namespace Tortatia.MoMoney.Products
{
    public class NNDDDFormatter : Formatter
    {
        static NNDDDFormatter()
        {
            foreach (var i in Enumerable.Range(1, 31))
            {
                var value = (float)i / 32;
                Cache.Add(Format(value).Substring(2), value);
            }
        }

        /// <summary>
        /// Static initializers run before the static constructor body, so Cache exists when the
        /// loop fills it.
        /// </summary>
        static Dictionary<string, float> Cache { get; } = new Dictionary<string, float>();

        public override string Format(Variant value)
        {
            return Format(value.floatValue);
        }

        public static string Format(float value)
        {
            var first = Math.Floor(value);
            // Example: 1.25 gives 1 and 250, formatted as "01250".
            var second = Math.Floor(Math.Round(value - first, 3) * 1000);

            return string.Format("{0:00}{1:000}", first, second);
        }


        public override string GetRegular()
        {
            return "([0-9]{5})";
        }

        /// <summary>
        /// Example: "01250" gives 1 plus the cached 0.25; "01100" has no cache entry and gives 1.1.
        /// </summary>
        public override Variant GetValue(string text)
        {
            var first = text.Substring(0, 2);
            var second = text.Substring(2, 3);

            var result = float.Parse(first);

            var fraction = float.Parse(second) / 1000;
            if (Cache.ContainsKey(second))
            {
                fraction = Cache[second];
            }

            return new Variant(result + fraction);
        }
    }
}
