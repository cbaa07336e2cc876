/*
 * Defines fixed units grouped by UnitType, each with a Ratio against its group's unit of ratio 1
 * (kilogram, inch, square foot, kg per square meter, kg per meter). Values are converted and
 * formatted with these units, and suffixes are localized through Globalization. The weight helpers
 * pick kilograms or pounds from UnitSystem.Current.
 */
using System;

namespace Foundation
{
    public class Unit
    {
        public enum UnitType { Weight, Measure, Surface, WeigtOnSurface, WeighOnMeasure }

        /// <summary>
        /// Ratios are amounts per base unit: 2.2 pounds per kilogram, and 25.4 millimeters per
        /// inch.
        /// </summary>
        public static Unit Kilogram = new Unit(UnitType.Weight, 1, "kg");
        public static Unit Pound = new Unit(UnitType.Weight, 2.2f, "lb");
        public static Unit Millimeter = new Unit(UnitType.Measure, 25.4f, "mm");
        public static Unit Centimeter = new Unit(UnitType.Measure, 2.54f, "cm");
        public static Unit Meter = new Unit(UnitType.Measure, 0.0254f, "m");
        public static Unit Inch = new Unit(UnitType.Measure, 1, "in");
        public static Unit Feet = new Unit(UnitType.Measure, 0.083333336f, "feet");

        public static Unit SquareMeter = new Unit(UnitType.Surface, 0.09290304f, "square meter");
        public static Unit SquareCentimeter = new Unit(UnitType.Surface, 929.0304f, "square cm");
        public static Unit SquareInch = new Unit(UnitType.Surface, 144, "square inches");
        public static Unit SquareFoot = new Unit(UnitType.Surface, 1, "square feet");

        public static Unit PoundOnSquareFoot = new Unit(UnitType.WeigtOnSurface, 0.20438689f, "lb/square foot");
        public static Unit KilogramOnSquareMeter = new Unit(UnitType.WeigtOnSurface, 1, "kg/square meter");

        public static Unit PoundOnFoot = new Unit(UnitType.WeighOnMeasure, 0.67056f, "lb/foot");
        public static Unit KilogramOnMeter = new Unit(UnitType.WeighOnMeasure, 1, "kg/meter");

        /// <summary>
        /// Only Metric selects kilograms; Imperial and Unknown both give pounds.
        /// </summary>
        public static Unit WeightUnit => UnitSystem.Current.SystemUnit == UnitSystem.SystemUnitEnum.Metric ? Kilogram : Pound;

        public float Ratio;
        public UnitType Type;

        private readonly string _suffix;

        public string Suffix => GetSuffix(Globalization.GetCulture());

        public Unit(UnitType type, float ratio, string suffix)
        {
            Type = type;
            Ratio = ratio;
            _suffix = suffix;
        }

        public string GetSuffix(string culture)
        {
            return Globalization.GetText(_suffix, culture);
        }

        public static float Convert(float value, Unit src, Unit dst)
        {
            if (src.Type != dst.Type)
            {
                throw new InvalidOperationException();
            }

            // Divides into the base unit, then multiplies out. For example, 10 in to cm is 10 / 1
            // * 2.54 = 25.4, and 22 lb to kg is 22 / 2.2 * 1 = 10. Units of different types throw
            // InvalidOperationException.
            return value / src.Ratio * dst.Ratio;
        }

        public static string Format(float value, Unit unit)
        {
            return Format(value, unit, Globalization.GetCulture());
        }

        public static string Format(float value, Unit unit, string culture)
        {
            // This is a reference comparison, so only the static Inch instance goes to
            // ImperialMeasureSystem.Format, and no suffix is added here.
            if (unit == Inch)
            {
                return new Utils.Core.ImperialMeasureSystem().Format(value, 16);
            }

            return Utils.Core.Converter.SingleToString(value) + " " + unit.GetSuffix(culture);
        }

        public static string Format(string format, float value, Unit unit)
        {
            return Format(format, value, unit, Globalization.GetCulture());
        }

        public static string Format(string format, float value, Unit unit, string culture)
        {
            return Utils.Core.Converter.SingleToString(format, value) + " " + unit.GetSuffix(culture);
        }

        public static string FormatWeight(float value)
        {
            return FormatWeight(value, Globalization.GetCulture());
        }

        /// <summary>
        /// The value is taken as pounds, converted to the current weight unit, and printed with no
        /// decimals and fixed '.' and ',' separators. The culture only picks the suffix, so 2200 lb
        /// under Metric gives "1,000 kg".
        /// </summary>
        public static string FormatWeight(float value, string culture)
        {
            System.Globalization.NumberFormatInfo fi = new System.Globalization.NumberFormatInfo();
            fi.NumberDecimalSeparator = ".";
            fi.NumberGroupSeparator = ",";
            float v = Convert(value, Unit.Pound, Unit.WeightUnit);
            return string.Format(fi, "{0:#,0} {1}", v, WeightUnit.GetSuffix(culture));
        }
    }
}
