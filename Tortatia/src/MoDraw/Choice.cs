using System.Collections.Generic;

namespace MoDraw
{
    using System.Drawing;

    /// <summary>
    /// The combobox choice.
    /// </summary>
    public class Choice
    {
        /// <summary>
        /// Choice value.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Choice description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Optional picture for the choice; the constructor leaves it null.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Creates the choice.
        /// </summary>
        public Choice(object value, string description)
        {
            Value = value;
            Description = description;
        }

        /// <summary>
        /// Creates the list of choices with values and indexes.
        /// </summary>
        public static List<Choice> CreateChoices(params Choice[] values)
        {
            // Copies the array into a new list, keeping order and duplicates; a null array throws.
            var choices = new List<Choice>();
            foreach (Choice value in values)
            {
                choices.Add(value);
            }
            return choices;
        }

        /// <summary>
        /// Builds inch choices from start to end inclusive, stepping by inc. An inc of zero or less
        /// never ends the loop. Repeated double addition can drift, so a fractional step such as
        /// 0.1 may miss the end value.
        /// </summary>
        public static List<Choice> CreateDimensions(double start, double end, double inc = 1)
        {
            var choices = new List<Choice>();
            for (double i = start; i <= end; i += inc)
            {
                choices.Add(CreateDimension(i));
            }
            return choices;
        }

        /// <summary>
        /// The value stays a double and the description is its inch text, so combo boxes bind to
        /// the number and show the formatted form.
        /// </summary>
        public static Choice CreateDimension(double value)
        {
            return new Choice(value, Measure.FormatInches(value));
        }

        /// <summary>
        /// Creates the list of choices with values and indexes.
        /// </summary>
        public static List<Choice> CreateDimensions(params double[] values)
        {
            var choices = new List<Choice>();
            foreach (double value in values)
            {
                choices.Add(new Choice(value, Measure.FormatInches(value)));
            }
            return choices;
        }

        /// <summary>
        /// Creates the list of choices with values and indexes.
        /// </summary>
        public static List<Choice> CreateDimensionsFloat(float start, float end, float inc = 1)
        {
            var choices = new List<Choice>();
            // Float accumulation drifts sooner than double, so with a fractional step the last
            // value may drop out; zero or negative inc never terminates.
            for (float i = start; i <= end; i += inc)
            {
                choices.Add(new Choice(i, Measure.FormatInches(i)));
            }
            return choices;
        }

        /// <summary>
        /// Creates the list of choices with values and indexes.
        /// </summary>
        public static List<Choice> CreateIntegers(int start, int end)
        {
            var choices = new List<Choice>();
            // Inclusive range, for example 1 to 3 gives 1, 2, 3; if start is greater than end the
            // list is empty.
            for (int i = start; i <= end; i++)
            {
                choices.Add(new Choice(i, i.ToString()));
            }
            return choices;
        }

        /// <summary>
        /// Gets the choice description.
        /// </summary>
        public override string ToString()
        {
            // Combo boxes without a DisplayMember show this text.
            return Description;
        }
    }
}
