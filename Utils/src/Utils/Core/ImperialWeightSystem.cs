/*
 * Pound weights handled through FormattedSingleValue with SingleFormat.Pound: Format scales by
 * that format's ratio and adds its suffix, and Parse goes through the same Text setter rules.
 */
using System;
using System.Collections.Generic;

namespace Utils.Core
{
    public class ImperialWeightSystem : WeightSystem
    {
        public override float Convert(float value)
        {
            return FormattedSingleValue.FromValue(SingleFormat.Pound, value).FloatValue();
        }

        public override string Format(float value, int precision)
        {
            return FormattedSingleValue.FromValue(SingleFormat.Pound, value).ToText(precision);
        }

        public override float Parse(string text)
        {
            return FormattedSingleValue.FromText(SingleFormat.Pound, text).FloatValue();
        }

        public override string Suffix()
        {
            return "lb";
        }

        public override Dictionary<int, string> UnitItems()
        {
            return new Dictionary<int, string>
            {
                { 0, "Pound" }
            };
        }
    }
}
