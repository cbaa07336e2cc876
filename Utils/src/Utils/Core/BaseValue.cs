/*
 * Base for editable values: it stores one untyped object and exposes it as Value and as Text, and
 * by default it accepts any input.
 */
namespace Utils.Core
{
    public class BaseValue
    {
        /// <summary>
        /// Minimum and Maximum start fully open and are not read here; subclasses such as
        /// SingleValue check against them.
        /// </summary>
        public float Minimum { get; set; } = float.MinValue;
        public float Maximum { get; set; } = float.MaxValue;

        private object mValue;
        public virtual object Value { get => mValue; set => mValue = value; }
        /// <summary>
        /// The getter throws while nothing has been set, because mValue starts null.
        /// </summary>
        public virtual string Text { get => mValue.ToString(); set => mValue = value; }
        public virtual string ToText(int precision) => mValue.ToString();
        public virtual bool Validate(string input) => ValidateMatch(input) ? true : false;
        public virtual bool ValidateMatch(string input) => true;
    }
}
