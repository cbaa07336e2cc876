/*
 * A measure system with three metric units, each mapped to a SingleFormat that
 * FormattedSingleValue uses for conversion, formatting, parsing and validation. Every
 * unit-dependent method switches on MeasureUnit and has a fallback for values outside the enum: an
 * empty string for text, 0 for Parse and true for Validate. FormatBig always uses meters at two
 * digits, whatever the current unit is.
 */
using System.Collections.Generic;
using Utils.Core;

namespace Utils.Core
{
    public class MetricMeasureSystem : MeasureSystem
    {
        public MetricMeasureSystem()
        {
        }

        /// <summary>
        /// Sets unit and precision directly. The parameterless constructor leaves Millimeter, the
        /// enum's first value, and precision 0.
        /// </summary>
        public MetricMeasureSystem(MetricMeasureSystem.MeasureUnitEnum unit, int precision)
        {
            this.MeasureUnit = unit;
            this.Precision = precision;
        }

        public override string BigSuffix()
        {
            return "m";
        }

        /// <summary>
        /// Multiplies by the meter format's Ratio, so the result depends on that ratio and not on
        /// the current unit.
        /// </summary>
        public override float ConvertToBig(float value)
        {
            return value * SingleFormat.Meter.Ratio;
        }

        public static MetricMeasureSystem Create(MetricMeasureSystem.MeasureUnitEnum unit, int precision)
        {
            return new MetricMeasureSystem(unit, precision);
        }

        /// <summary>
        /// Returns a lookup key rather than display text; a unit outside the enum gives an empty
        /// string.
        /// </summary>
        public override string Description()
        {
            string result;
            switch (this.MeasureUnit)
            {
                case MetricMeasureSystem.MeasureUnitEnum.Millimeter:
                    result = "MoDrawForm.StatusBar.Unit.Millimeter";
                    break;

                case MetricMeasureSystem.MeasureUnitEnum.Centimeter:
                    result = "MoDrawForm.StatusBar.Unit.Centimeter";
                    break;

                case MetricMeasureSystem.MeasureUnitEnum.Meter:
                    result = "MoDrawForm.StatusBar.Unit.Meter";
                    break;

                default:
                    result = "";
                    break;
            }
            return result;
        }

        public override string Format(float value, int precision)
        {
            return MetricMeasureSystem.Format(value, this.MeasureUnit, precision);
        }

        /// <summary>
        /// A static form, so callers can format in a given unit without an instance.
        /// </summary>
        public static string Format(float value, MetricMeasureSystem.MeasureUnitEnum unit, int precision)
        {
            string result;
            switch (unit)
            {
                case MetricMeasureSystem.MeasureUnitEnum.Millimeter:
                    result = FormattedSingleValue.FromValue(SingleFormat.Millimeter, value).ToText(precision);
                    break;

                case MetricMeasureSystem.MeasureUnitEnum.Centimeter:
                    result = FormattedSingleValue.FromValue(SingleFormat.Centimeter, value).ToText(precision);
                    break;

                case MetricMeasureSystem.MeasureUnitEnum.Meter:
                    result = FormattedSingleValue.FromValue(SingleFormat.Meter, value).ToText(precision);
                    break;

                default:
                    result = "";
                    break;
            }
            return result;
        }

        public override string FormatBig(float value)
        {
            return MetricMeasureSystem.Create(MetricMeasureSystem.MeasureUnitEnum.Meter, 2).Format(value);
        }

        /// <summary>
        /// Uses the current unit but a fixed 2 digits, ignoring Precision.
        /// </summary>
        public override string FormatDefault(float value)
        {
            return MetricMeasureSystem.Format(value, this.MeasureUnit, 2);
        }

        /// <summary>
        /// Divides the product of width and height by the square of the local factor, e.g. a square
        /// whose side equals the factor gives 1.
        /// </summary>
        public override float GetSurface(float width, float height)
        {
            float inch = 39.37008f;
            return width * height / (inch * inch);
        }

        /// <summary>
        /// Parses in the current unit and narrows the result to float; a unit outside the enum
        /// gives 0.
        /// </summary>
        public override float Parse(string text)
        {
            float result;
            switch (this.MeasureUnit)
            {
                case MetricMeasureSystem.MeasureUnitEnum.Millimeter:
                    result = (float)FormattedSingleValue.FromText(SingleFormat.Millimeter, text).Value;
                    break;

                case MetricMeasureSystem.MeasureUnitEnum.Centimeter:
                    result = (float)FormattedSingleValue.FromText(SingleFormat.Centimeter, text).Value;
                    break;

                case MetricMeasureSystem.MeasureUnitEnum.Meter:
                    result = (float)FormattedSingleValue.FromText(SingleFormat.Meter, text).Value;
                    break;

                default:
                    result = 0f;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Keys are digit counts and values are sample patterns with that many decimals, from 0 to
        /// 6.
        /// </summary>
        public override Dictionary<int, string> PrecisionItems()
        {
            return new Dictionary<int, string>
            {
                {
                    0,
                    "0"
                },
 {
                    1,
                    "0.0"
                },
 {
                    2,
                    "0.00"
                },
 {
                    3,
                    "0.000"
                },
 {
                    4,
                    "0.0000"
                },
 {
                    5,
                    "0.00000"
                },
 {
                    6,
                    "0.000000"
                }
            };
        }

        /// <summary>
        /// Keys match the MeasureUnitEnum values, so a chosen key can be assigned to Unit directly.
        /// </summary>
        public override Dictionary<int, string> UnitItems()
        {
            return new Dictionary<int, string>
            {
                {
                    0,
                    "Millimeter"
                },
 {
                    1,
                    "Centimeter"
                },
 {
                    2,
                    "Meter"
                }
            };
        }

        /// <summary>
        /// Checks the text against the current unit's format. The nested comparisons act as a
        /// switch, and a unit outside the enum accepts any text.
        /// </summary>
        public override bool Validate(string text)
        {
            MetricMeasureSystem.MeasureUnitEnum measureUnitEnum = this.MeasureUnit;
            bool result;
            if (measureUnitEnum != MetricMeasureSystem.MeasureUnitEnum.Millimeter)
            {
                if (measureUnitEnum != MetricMeasureSystem.MeasureUnitEnum.Centimeter)
                {
                    if (measureUnitEnum != MetricMeasureSystem.MeasureUnitEnum.Meter)
                    {
                        result = true;
                    }
                    else
                    {
                        result = new FormattedSingleValue(SingleFormat.Meter).Validate(text);
                    }
                }
                else
                {
                    result = new FormattedSingleValue(SingleFormat.Centimeter).Validate(text);
                }
            }
            else
            {
                result = new FormattedSingleValue(SingleFormat.Millimeter).Validate(text);
            }
            return result;
        }

        /// <summary>
        /// Casts without a range check, so a setter value such as 5 is stored and later falls into
        /// each method's fallback branch.
        /// </summary>
        public override int Unit
        {
            get
            {
                return (int)this.MeasureUnit;
            }
            set
            {
                this.MeasureUnit = (MetricMeasureSystem.MeasureUnitEnum)value;
            }
        }

        public MetricMeasureSystem.MeasureUnitEnum MeasureUnit;

        /// <summary>
        /// The order fixes the integer values 0, 1 and 2 used by Unit and UnitItems.
        /// </summary>
        public enum MeasureUnitEnum
        {
            Millimeter,

            Centimeter,

            Meter
        }
    }
}
