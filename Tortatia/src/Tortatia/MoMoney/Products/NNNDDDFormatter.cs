/*
 * Encodes a value as three integer digits followed by three thousandths digits and parses it back.
 * The static constructor fills Cache so that GetValue maps the fraction digits of each
 * thirty-second back to its exact value.
 */
using System;
using System.Linq;

using System.Collections.Generic;

namespace Tortatia.MoMoney.Products
{
    public class NNNDDDFormatter : Formatter
    {
        static NNNDDDFormatter()
        {
            foreach (var i in Enumerable.Range(1, 31))
            {
                var value = (float)i / 32;
                Cache.Add(Format(value).Substring(3), value);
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
            // Example: 12.5 gives 12 and 500, formatted as "012500".
            var second = Math.Floor(Math.Round(value - first, 3) * 1000);

            return string.Format("{0:000}{1:000}", first, second);
        }


        public override string GetRegular()
        {
            return "([0-9]{6})";
        }

        /// <summary>
        /// Example: "012500" gives 12 plus the cached 0.5; fraction digits outside the cache are
        /// read as thousandths.
        /// </summary>
        public override Variant GetValue(string text)
        {
            var first = text.Substring(0, 3);
            var second = text.Substring(3, 3);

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
