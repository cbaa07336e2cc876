/*
 * Holds a project's load figures in imperial units, with lengths in inches, surfaces in square
 * feet and loads in pounds. From them it derives the live and total loads plus display strings in
 * the imperial or metric system. LiveLoadValue means a rate or a total depending on TypicalLoad,
 * so SetTypicalLoad, LiveLoad and the Convert/UnConvert pair all switch on the same type.
 * InitializeRailLoads attaches the rails and computes their bearing widths, which RailLoad uses to
 * split the total load. The display system is read from UnitSystem.Current on every call.
 */
using Foundation;
using System;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.LoadComputation
{
    /// <summary>
    /// Contient le calcul des charges d'un projet
    /// </summary>
    public class LoadComputation
    {
        /// <summary>
        /// Library, Archive and XRay are fixed rates per square foot. The Custom entries hold a
        /// user value per shelf, per section or per foot, and Value holds the total live load
        /// itself.
        /// </summary>
        public enum TypicalLoadEnum
        {
            Library,
            Archive,
            XRay,
            CustomShelf,
            CustomSection,
            CustomLinear,
            Value
        }

        /// <summary>
        /// BearingLength, LinearStorage, RailsLength and TotalSystemWidth are in inches, the unit
        /// FormatMeasure converts from; StorageSurface is in square feet.
        /// </summary>
        public float BearingLength;
        public float DeadLoad;
        public float LinearStorage;
        /// <summary>
        /// Value is variable depending on TypicalLoad
        ///   Library : value is LiveLoad (lb / sq foot)
        ///   Archive : value is LiveLoad (lb / sq foot)
        ///   XRay : value is LiveLoad (lb / sq foot)
        ///   CustomShelf : value is total load / total shelf (lb)
        ///   CustomSection : value is total load / total section (lb)
        ///   CustomLinear : value is total load / total linear storages feet (lb)
        ///   Value : total live load (lb)
        /// </summary>
        public float LiveLoadValue;
        public string ProjectName;
        /// <summary>
        /// Set by InitializeRailLoads together with each rail's Parent and Index, which RailLoad's
        /// calculations need.
        /// </summary>
        public List<RailLoad> RailLoads;
        public float RailsLength;
        public float StorageSurface;
        public string SystemName;
        public bool IsStationary;
        public int TotalSections;
        public int TotalShelves;
        /// <summary>
        /// Divisor of GetLoadPerSqFoot, kept separate from StorageSurface, which LiveLoad
        /// multiplies by.
        /// </summary>
        public float TotalSquareFeet;
        public float TotalSystemWidth;
        public TypicalLoadEnum TypicalLoad;

        /// <summary>
        /// Divisor of RailLoad.Percent, so the rails' shares sum to one.
        /// </summary>
        public float BearingWidth()
        {
            float value = 0;
            foreach (var railLoad in RailLoads)
                value += railLoad.BearingWidth;

            return value;
        }

        /// <summary>
        /// Converts the stored LiveLoadValue into the unit shown for the current type: weight per
        /// surface for the fixed rates, weight for the per-shelf and per-section values, and weight
        /// per length for the per-foot value. In imperial mode a Library value of 35 stays 35.
        /// Value has no display unit and gives 0.
        /// </summary>
        public float ConvertTypicalLoadValue()
        {
            switch (TypicalLoad)
            {
                case TypicalLoadEnum.Library:
                    return Unit.Convert(LiveLoadValue, Unit.PoundOnSquareFoot, WeightOnSurfaceUnit());
                case TypicalLoadEnum.Archive:
                    return Unit.Convert(LiveLoadValue, Unit.PoundOnSquareFoot, WeightOnSurfaceUnit());
                case TypicalLoadEnum.XRay:
                    return Unit.Convert(LiveLoadValue, Unit.PoundOnSquareFoot, WeightOnSurfaceUnit());
                case TypicalLoadEnum.CustomShelf:
                    return Unit.Convert(LiveLoadValue, Unit.Pound, Unit.WeightUnit);
                case TypicalLoadEnum.CustomSection:
                    return Unit.Convert(LiveLoadValue, Unit.Pound, Unit.WeightUnit);
                case TypicalLoadEnum.CustomLinear:
                    return Unit.Convert(LiveLoadValue, Unit.PoundOnFoot, WeightOnMeasureUnit());
                default:
                    return 0;
            }
        }

        public string FormatMeasure(float Value)
        {
            return FormatMeasure(Value, Globalization.GetCulture());
        }

        /// <summary>
        /// Converts from inches to centimeters in metric mode, then formats with the given culture.
        /// </summary>
        public string FormatMeasure(float Value, string culture)
        {
            return Unit.Format(Unit.Convert(Value, Unit.Inch, MeasureUnit()),
                MeasureUnit(), culture);
        }

        public string FormatSurface(string Format, float Value)
        {
            return FormatSurface(Format, Value, Globalization.GetCulture());
        }

        /// <summary>
        /// Surfaces are stored in square feet and converted to square meters in metric mode, using
        /// the caller's format string.
        /// </summary>
        public string FormatSurface(string Format, float Value, string culture)
        {
            return Unit.Format(Format,
                               Unit.Convert(Value, Unit.SquareFoot, SurfaceUnit()),
                               SurfaceUnit(), culture);
        }

        public string FormatWeightOnMeasure(float Value)
        {
            return FormatWeightOnMeasure(Value, Globalization.GetCulture());
        }

        /// <summary>
        /// The number uses fixed '.' and ',' separators, and '#,0' rounds it to a whole number;
        /// only the suffix follows the culture. Example: 1234.6 in imperial mode gives 1,235 plus
        /// the suffix.
        /// </summary>
        public string FormatWeightOnMeasure(float Value, string culture)
        {
            var nfi = new System.Globalization.NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = ",";

            float convertedValue = Unit.Convert(Value, Unit.PoundOnFoot, WeightOnMeasureUnit());

            return string.Format(nfi, "{0:#,0} {1}", convertedValue,
                WeightOnMeasureUnit().GetSuffix(culture));
        }

        public string FormatWeightOnSurface(string Format, float Value)
        {
            return FormatWeightOnSurface(Format, Value, Globalization.GetCulture());
        }

        public string FormatWeightOnSurface(string Format, float Value, string culture)
        {
            return Unit.Format(Format,
                               Unit.Convert(Value, Unit.PoundOnSquareFoot, WeightOnSurfaceUnit()),
                               WeightOnSurfaceUnit(), culture);
        }

        public float GetBearingLength()
        {
            return BearingLength;
        }

        public float GetLinearStorage()
        {
            return LinearStorage;
        }

        /// <summary>
        /// With a TotalSquareFeet of zero, the float division yields infinity or NaN rather than an
        /// exception.
        /// </summary>
        public float GetLoadPerSqFoot()
        {
            return TotalLoad() / GetTotalSquareFeet();
        }

        public string GetProjectName()
        {
            return ProjectName;
        }

        public float GetRailsLength()
        {
            return RailsLength;
        }

        public float GetStorageSurface()
        {
            return StorageSurface;
        }

        public string GetSystemName()
        {
            return SystemName;
        }

        public int GetTotalSections()
        {
            return TotalSections;
        }

        public int GetTotalShelves()
        {
            return TotalShelves;
        }

        public float GetTotalSquareFeet()
        {
            return TotalSquareFeet;
        }

        public float GetTotalSystemWidth()
        {
            return TotalSystemWidth;
        }

        public string GetTypicalLoadSuffix()
        {
            return GetTypicalLoadSuffix(Globalization.GetCulture());
        }

        /// <summary>
        /// Each suffix matches the unit ConvertTypicalLoadValue returns for that type; Value gets
        /// none.
        /// </summary>
        public string GetTypicalLoadSuffix(string culture)
        {
            switch (TypicalLoad)
            {
                case TypicalLoadEnum.Library:
                    return WeightOnSurfaceUnit().GetSuffix(culture);
                case TypicalLoadEnum.Archive:
                    return WeightOnSurfaceUnit().GetSuffix(culture);
                case TypicalLoadEnum.XRay:
                    return WeightOnSurfaceUnit().GetSuffix(culture);
                case TypicalLoadEnum.CustomShelf:
                    return string.Format(Globalization.GetText("{0} / shelf", culture), Unit.WeightUnit.GetSuffix(culture));
                case TypicalLoadEnum.CustomSection:
                    return string.Format(Globalization.GetText("{0} / section", culture), Unit.WeightUnit.GetSuffix(culture));
                case TypicalLoadEnum.CustomLinear:
                    return WeightOnMeasureUnit().GetSuffix(culture);
                default:
                    return "";
            }
        }

        public string GetTypicalLoadText()
        {
            return GetTypicalLoadText(Globalization.GetCulture());
        }

        /// <summary>
        /// '#,0' rounds the number to a whole value, and it is formatted with the thread's current
        /// culture; the culture argument only selects the suffix.
        /// </summary>
        public string GetTypicalLoadText(string culture)
        {
            return string.Format("{0:#,0} {1}",
                ConvertTypicalLoadValue(),
                GetTypicalLoadSuffix(culture));
        }

        public string GetLoadPerSqFootText()
        {
            return GetLoadPerSqFootText(Globalization.GetCulture());
        }

        /// <summary>
        /// Same whole-number rounding and current-culture number as GetTypicalLoadText; the culture
        /// only picks the suffix.
        /// </summary>
        public string GetLoadPerSqFootText(string culture)
        {
            float ConvertedValue = Unit.Convert(GetLoadPerSqFoot(), Unit.PoundOnSquareFoot,
                WeightOnSurfaceUnit());

            return string.Format("{0:#,0} {1}", ConvertedValue, WeightOnSurfaceUnit().GetSuffix(culture));
        }

        /// <summary>
        /// Copies the rails into a new list in the given order, giving each a 1-based Index and
        /// this object as Parent, then computes bearing widths.
        /// </summary>
        public void InitializeRailLoads(List<RailLoad> railLoads)
        {
            RailLoads = new List<RailLoad>();
            foreach (var railLoad in railLoads)
            {
                railLoad.Parent = this;
                railLoad.Index = RailLoads.Count + 1;
                RailLoads.Add(railLoad);
            }

            Calculate(RailLoads);
        }

        /// <summary>
        /// La case n'est jamais débloquée si le type de charge est l'un des trois premiers, c'est à dire :
        /// Library
        /// Archive
        /// X-Ray
        /// </summary>
        public bool IsTypicalLoadEditable()
        {
            // Value also gives false, through the default branch.
            switch (TypicalLoad)
            {
                case TypicalLoadEnum.Library:
                    return false;
                case TypicalLoadEnum.Archive:
                    return false;
                case TypicalLoadEnum.XRay:
                    return false;
                case TypicalLoadEnum.CustomShelf:
                    return true;
                case TypicalLoadEnum.CustomSection:
                    return true;
                case TypicalLoadEnum.CustomLinear:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Multiplies LiveLoadValue by the quantity it is a rate of. Example: Library at 35 on a
        /// StorageSurface of 200 gives 7000; CustomLinear at 20 with a LinearStorage of 1200 inches
        /// divides by 12 to get 100 feet and gives 2000. Value returns the stored total unchanged.
        /// </summary>
        public float LiveLoad()
        {
            switch (TypicalLoad)
            {
                case TypicalLoadEnum.Library:
                case TypicalLoadEnum.Archive:
                case TypicalLoadEnum.XRay:
                    return (LiveLoadValue * GetStorageSurface()).Fix();
                case TypicalLoadEnum.CustomShelf:
                    return (LiveLoadValue * GetTotalShelves()).Fix();
                case TypicalLoadEnum.CustomSection:
                    return (LiveLoadValue * GetTotalSections()).Fix();
                case TypicalLoadEnum.CustomLinear:
                    return (LiveLoadValue * (GetLinearStorage() / 12)).Fix();
                case TypicalLoadEnum.Value:
                    return LiveLoadValue;
                default:
                    return LiveLoadValue;
            }
        }

        /// <summary>
        /// Largest per-rail load per foot, or 0 when there are no rails.
        /// </summary>
        public float MaxLinearLoad()
        {
            float max = 0;
            foreach (var railLoad in RailLoads)
            {
                max = Math.Max(max, railLoad.TotalLinearLoad());
            }
            return max;
        }

        public void SetProjectName(string projectName)
        {
            ProjectName = projectName;
        }

        /// <summary>
        /// CustomLinear = forfait avec / foot
        /// </summary>
        public void SetTypicalLoad(TypicalLoadEnum newTypicalLoad)
        {
            switch (newTypicalLoad)
            {
                case TypicalLoadEnum.Library:
                    LiveLoadValue = 35;
                    break;
                case TypicalLoadEnum.Archive:
                    LiveLoadValue = 42;
                    break;
                case TypicalLoadEnum.XRay:
                    LiveLoadValue = 67;
                    break;
                case TypicalLoadEnum.CustomShelf:
                    LiveLoadValue = MathService.Round(LiveLoad() / GetTotalShelves(), 1);
                    break;
                case TypicalLoadEnum.CustomSection:
                    LiveLoadValue = MathService.Round(LiveLoad() / GetTotalSections(), 1);
                    break;
                case TypicalLoadEnum.CustomLinear:
                    LiveLoadValue = MathService.Round(LiveLoad() / (GetLinearStorage() / 12), 1);
                    break;
            }
            TypicalLoad = newTypicalLoad;
        }

        /// <summary>
        /// DeadLoad is added as stored; only the live part depends on the load type.
        /// </summary>
        public float TotalLoad()
        {
            return DeadLoad + LiveLoad();
        }

        /// <summary>
        /// Inverse of ConvertTypicalLoadValue: converts from the display unit back to the stored
        /// pounds-based unit of the current type; Value gives 0.
        /// </summary>
        public float UnConvertTypicalLoadValue(float Value)
        {
            switch (TypicalLoad)
            {
                case TypicalLoadEnum.Library:
                    return Unit.Convert(Value, WeightOnSurfaceUnit(), Unit.PoundOnSquareFoot);
                case TypicalLoadEnum.Archive:
                    return Unit.Convert(Value, WeightOnSurfaceUnit(), Unit.PoundOnSquareFoot);
                case TypicalLoadEnum.XRay:
                    return Unit.Convert(Value, WeightOnSurfaceUnit(), Unit.PoundOnSquareFoot);
                case TypicalLoadEnum.CustomShelf:
                    return Unit.Convert(Value, Unit.WeightUnit, Unit.Pound);
                case TypicalLoadEnum.CustomSection:
                    return Unit.Convert(Value, Unit.WeightUnit, Unit.Pound);
                case TypicalLoadEnum.CustomLinear:
                    return Unit.Convert(Value, WeightOnMeasureUnit(), Unit.PoundOnFoot);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Metric gives kilograms per meter, and any other system gives pounds per foot.
        /// </summary>
        public Unit WeightOnMeasureUnit()
        {
            switch (UnitSystem.Current.SystemUnit)
            {
                case UnitSystem.SystemUnitEnum.Metric:
                    return Unit.KilogramOnMeter;
                default:
                    return Unit.PoundOnFoot;
            }
        }

        /// <summary>
        /// Same switch as WeightOnMeasureUnit: kilograms per square meter in metric, pounds per
        /// square foot otherwise.
        /// </summary>
        public Unit WeightOnSurfaceUnit()
        {
            switch (UnitSystem.Current.SystemUnit)
            {
                case UnitSystem.SystemUnitEnum.Metric:
                    return Unit.KilogramOnSquareMeter;
                default:
                    return Unit.PoundOnSquareFoot;
            }
        }

        /// <summary>
        /// The first rail takes its full Position plus half of the next; inner rails take half of
        /// their own plus half of the next; the last takes half of its own plus the first rail's
        /// full Position. Example: Positions 10, 40, 40 give 10 + 20 = 30, 20 + 20 = 40 and 20 + 10
        /// = 30, a total of 100.
        /// </summary>
        private void Calculate(List<RailLoad> RailLoads)
        {
            for (int i = 0; i <= RailLoads.Count - 1; i++)
            {
                if (i == 0)
                {
                    RailLoads[i].BearingWidth = RailLoads[i].Position +
                                                RailLoads[i + 1].Position / 2;
                }

                if (i == RailLoads.Count - 1)
                {
                    RailLoads[i].BearingWidth = RailLoads[i].Position / 2 +
                                                RailLoads[0].Position;
                }

                if (i > 0 && i < RailLoads.Count - 1)
                {
                    RailLoads[i].BearingWidth = RailLoads[i].Position / 2 +
                                                RailLoads[i + 1].Position / 2;
                }
            }
        }

        /// <summary>
        /// Picks only the display unit; stored lengths stay in inches.
        /// </summary>
        private Unit MeasureUnit()
        {
            switch (UnitSystem.Current.SystemUnit)
            {
                case UnitSystem.SystemUnitEnum.Metric:
                    return Unit.Centimeter;
                default:
                    return Unit.Inch;
            }
        }

        private Unit SurfaceUnit()
        {
            switch (UnitSystem.Current.SystemUnit)
            {
                case UnitSystem.SystemUnitEnum.Metric:
                    return Unit.SquareMeter;
                default:
                    return Unit.SquareFoot;
            }
        }
    }
}
