/*
 * Holds the active unit system: an enum plus the matching measure and weight system objects. One
 * shared instance sits in Current, and the static Measure and Weight properties read from it.
 * SetSystemUnit swaps both objects to match the chosen system, and Copy makes one instance follow
 * another.
 */
using Utils.AddIns;
using Utils.Core;
using System.Collections.Generic;

namespace Foundation
{
    public class UnitSystem : BaseObject
    {
        public enum SystemUnitEnum { Imperial, Metric, Unknown }

        public static Utils.Core.MeasureSystem Measure => Current.MeasureSystem;
        public static Utils.Core.WeightSystem Weight => Current.WeightSystem;

        public SystemUnitEnum SystemUnit;
        /// <summary>
        /// A new instance reports Imperial, the enum's default, with these objects.
        /// SetSystemUnit(Imperial) instead builds the measure system with 16 rather than 32.
        /// </summary>
        public Utils.Core.MeasureSystem MeasureSystem = new Utils.Core.ImperialMeasureSystem(Utils.Core.ImperialMeasureSystem.MeasureUnitEnum.Inch, 32);
        public Utils.Core.WeightSystem WeightSystem = new Utils.Core.ImperialWeightSystem();

        public UnitSystem()
        {
        }

        public void Copy(UnitSystem unitSystem)
        {
            // SetSystemUnit runs first because it replaces MeasureSystem; Unit and Precision
            // copied before it would be lost.
            SetSystemUnit(unitSystem.SystemUnit);
            MeasureSystem.Unit = unitSystem.MeasureSystem.Unit;
            MeasureSystem.Precision = unitSystem.MeasureSystem.Precision;
        }

        public static string FormatCurrency(float value)
        {
            return $"{value:#,0.00} $";
        }

        public static string FormatCurrency(float value, int digits)
        {
            // digits sets the number of decimal zeros, so 3 gives #,0.000. A negative count throws
            // ArgumentOutOfRangeException.
            return string.Format("{0:#,0." + new string('0', digits) + "} $", value);
        }

        public static SystemUnitEnum GetSystemUnit()
        {
            return SystemUnitEnum.Unknown;
        }

        public void SetSystemUnit(SystemUnitEnum unit)
        {
            SystemUnit = unit;
            // Unknown matches no case, so only the enum changes and the existing measure and
            // weight objects stay.
            switch (SystemUnit)
            {
                case SystemUnitEnum.Imperial:
                    MeasureSystem = new Utils.Core.ImperialMeasureSystem(Utils.Core.ImperialMeasureSystem.MeasureUnitEnum.Inch, 16);
                    WeightSystem = new Utils.Core.ImperialWeightSystem();
                    break;

                case SystemUnitEnum.Metric:
                    MeasureSystem = new Utils.Core.MetricMeasureSystem(Utils.Core.MetricMeasureSystem.MeasureUnitEnum.Centimeter, 2);
                    WeightSystem = new Utils.Core.MetricWeightSystem();
                    break;
            }
        }

        public static Dictionary<int, string> SystemItems()
        {
            return new Dictionary<int, string>() { { (int)SystemUnitEnum.Imperial, "Imperial" }, { (int)SystemUnitEnum.Metric, "Metric" } };
        }

        public static float SquareInchesToSquareFeet(float value)
        {
            return value / 144.0f;
        }

        public static UnitSystem Current = new UnitSystem();
    }
}
