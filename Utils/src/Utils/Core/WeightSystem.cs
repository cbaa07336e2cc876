/*
 * Abstract contract for a weight unit: convert a value, format it with a precision, parse text,
 * give a suffix, and list the selectable units by key.
 */
using System.Collections.Generic;

namespace Utils.Core
{
    public abstract class WeightSystem
    {
        public abstract float Convert(float value);
        public abstract string Format(float value, int precision);
        public abstract float Parse(string text);
        public abstract string Suffix();
        public abstract Dictionary<int, string> UnitItems();
    }
}
