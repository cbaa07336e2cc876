/*
 * Pairs a value with the text a picker shows for it, and builds lists of such choices from
 * numbers, integers or booleans. The dimension builders format each number through the unit system
 * that is current at the time of the call, so the descriptions are fixed text and do not follow a
 * later change of unit system. Values are stored as object. A float list therefore yields boxed
 * floats and a double list boxed doubles, and these do not compare equal to each other.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Foundation
{
    public class Choice : IChoice
    {
        public object Value { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }

        /// <summary>
        /// Image stays null with this constructor.
        /// </summary>
        public Choice(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public Choice(object value, string description, Image image)
        {
            Value = value;
            Description = description;
            Image = image;
        }

        /// <summary>
        /// Each value keeps its float type and gets its text from the current measure system's
        /// Format.
        /// </summary>
        public static List<IChoice> CreateDimensions(IList<float> values)
        {
            return values
                .Select(value => new Choice(value, UnitSystem.Current.MeasureSystem.Format(value)))
                .Cast<IChoice>().ToList();
        }

        public static List<IChoice> CreateDimensions(IList<double> values)
        {
            return values
                .Select(value => new Choice(value, UnitSystem.Current.MeasureSystem.Format(value)))
                .Cast<IChoice>().ToList();
        }

        /// <summary>
        /// The dimensions from start to end inclusive, every inc (0 to 1 gives 0 and 1).
        /// </summary>
        public static List<IChoice> CreateDimensions(float start, float end, float inc = 1)
        {
            var values = new List<float>();
            // inc must be greater than zero or the loop never ends; for example start 0, end 2,
            // inc 0.5 gives 0, 0.5, 1, 1.5 and 2.
            for (var value = start; value <= end; value += inc)
            {
                values.Add(value);
            }
            return CreateDimensions(values);
        }

        /// <summary>
        /// Same as CreateDimensions, but the text comes from FormatBig instead of Format.
        /// </summary>
        public static List<IChoice> CreateDimensionsBig(IList<float> values)
        {
            return values
                .Select(value => new Choice(value, UnitSystem.Current.MeasureSystem.FormatBig(value)))
                .Cast<IChoice>().ToList();
        }

        /// <summary>
        /// Descriptions come from int.ToString, so they follow the current thread culture.
        /// </summary>
        public static List<IChoice> CreateQuantities(IEnumerable<int> values)
        {
            return values
                .Select(value => new Choice(value, value.ToString()))
                .Cast<IChoice>().ToList();
        }

        /// <summary>
        /// Descriptions are the bool.ToString output, "True" and "False".
        /// </summary>
        public static List<IChoice> CreateBooleans(IEnumerable<bool> values)
        {
            return values
                .Select(value => new Choice(value, value.ToString()))
                .Cast<IChoice>().ToList();
        }

        /// <summary>
        /// List controls that call ToString show the description rather than the value.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
