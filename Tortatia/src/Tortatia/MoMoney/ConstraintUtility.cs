/*
 * Turns a constraint string into the list of float values it allows. The string holds
 * comma-separated entries, each either a single number or a bracketed range "[min;max;step]" that
 * expands to every step from min up to max.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Tortatia.MoMoney
{
    public class ConstraintUtility
    {
        /// <summary>
        /// For example, "1,[2;3;0.5]" gives 1, 2, 2.5, 3. Entries keep their order and duplicates
        /// are not removed. An empty string yields a single 0, because its one empty entry adds
        /// nothing.
        /// </summary>
        public static List<float> GetAllItems(string input)
        {
            var items = new List<float>();
            foreach (var value in input.Split(','))
                foreach (var item in GetItems(value))
                    items.Add(item);
            if (items.Count == 0)
                items.Add(0f);
            return items;
        }

        public static List<float> GetItems(string value)
        {
            var items = new List<float>();
            if (string.IsNullOrEmpty(value))
                return items;
            if (value.StartsWith("["))
            {
                // All brackets are stripped, leaving three semicolon-separated numbers. Max is
                // included only when the running sum reaches it exactly; for example, "[0;1;0.4]"
                // gives 0, 0.4, 0.8.
                value = value.Replace("[", "");
                value = value.Replace("]", "");
                var values = value.Split(';');
                // Parsing uses the invariant culture, so the decimal separator is always a dot.
                var min = float.Parse(values[0], CultureInfo.InvariantCulture);
                var max = float.Parse(values[1], CultureInfo.InvariantCulture);
                var incr = float.Parse(values[2], CultureInfo.InvariantCulture);
                for (var valueFloat = min; valueFloat <= max; valueFloat += incr)
                    items.Add(valueFloat);
            }
            else
                items.Add(float.Parse(value, CultureInfo.InvariantCulture));
            return items;
        }
    }
}
