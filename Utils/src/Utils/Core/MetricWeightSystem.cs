/*
 * A weight system whose only unit is kilograms. Converting, formatting and parsing all go through
 * FormattedSingleValue with the Kilogram format, and floats come back through FloatValue.
 */
using System;
using System.Collections.Generic;

namespace Utils.Core
{
    public class MetricWeightSystem : WeightSystem
    {
        public override float Convert(float value)
        {
            return FormattedSingleValue.FromValue(SingleFormat.Kilogram, value).FloatValue();
        }

        public override string Format(float value, int precision)
        {
            return FormattedSingleValue.FromValue(SingleFormat.Kilogram, value).ToText(precision);
        }

        public override float Parse(string text)
        {
            return FormattedSingleValue.FromText(SingleFormat.Kilogram, text).FloatValue();
        }

        public override string Suffix()
        {
            return "kg";
        }

        /// <summary>
        /// Holds a single entry with key 0, so kilograms is the only unit offered.
        /// </summary>
        public override Dictionary<int, string> UnitItems()
        {
            return new Dictionary<int, string>
            {
                {
                    0,
                    "Kilogram"
                }
            };
        }
    }
}
