/*
 * Abstract base for a unit system that formats, parses and validates measures. The two
 * one-argument Format overloads fall back to the shared Precision field, and the double overload
 * narrows to float first.
 */
using System.Collections.Generic;

namespace Utils.Core
{
    public abstract class MeasureSystem
    {
        protected MeasureSystem()
        {
        }

        public string Format(float value)
        {
            return this.Format(value, this.Precision);
        }

        public string Format(double value)
        {
            return this.Format((float)value, this.Precision);
        }

        public abstract string BigSuffix();

        public abstract float ConvertToBig(float value);

        public abstract string Description();

        public abstract string Format(float value, int precision);

        public abstract string FormatBig(float value);

        public abstract string FormatDefault(float value);

        public abstract float GetSurface(float width, float height);

        public abstract float Parse(string text);

        public abstract Dictionary<int, string> PrecisionItems();

        public abstract Dictionary<int, string> UnitItems();

        public abstract bool Validate(string text);

        /// <summary>
        /// Integer form of the subclass's current unit, so callers can pick a unit without knowing
        /// its enum.
        /// </summary>
        public abstract int Unit { get; set; }

        /// <summary>
        /// Digits used by Format(value); it is 0 until set.
        /// </summary>
        public int Precision;
    }
}
