/*
 * A SingleValue whose text form is read and written through the current UnitSystem.Measure. The
 * same number therefore shows and parses differently when the active measure system changes.
 */
using System;
using Foundation;

namespace Utils.Core
{
    public class MeasureValue : SingleValue
    {
        public override string Text
        {
            get
            {
                return UnitSystem.Measure.Format((float)Value);
            }
            set
            {
                this.Value = UnitSystem.Measure.Parse(value);
            }
        }

        public override string ToText(int precision)
        {
            string result;
            // A precision of -1 selects the measure system's own Precision instead of an explicit
            // digit count.
            if (precision == -1)
            {
                result = UnitSystem.Measure.Format((float)this.Value);
            }
            else
            {
                result = UnitSystem.Measure.Format((float)this.Value, precision);
            }
            return result;
        }

        /// <summary>
        /// Round-trips the value through the current format and back, so the result keeps only what
        /// the text kept at the active precision.
        /// </summary>
        public static float Truncate(float Value)
        {
            MeasureValue mvalue = new MeasureValue();
            mvalue.Value = Value;
            mvalue.Text = mvalue.Text;
            return Convert.ToSingle(mvalue.Value);
        }

        public override bool ValidateMatch(string Input)
        {
            return UnitSystem.Measure.Validate(Input);
        }
    }
}
