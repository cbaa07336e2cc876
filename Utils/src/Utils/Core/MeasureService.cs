/*
 * Treats any value whose floor equals the floor of OneMeter as exactly one meter, and forces or
 * formats such values that way. Any other value falls back to imperial formatting or to the
 * current measure system's formatting.
 */
using Foundation;

namespace Utils.Core
{
    public class MeasureService
    {
        public static float ForceMeterValue(float value)
        {
            // Snaps any value in [39, 40) to OneMeter, e.g. 39.9 becomes 39.375.
            return MeasureService.IsMeter(value) ? MeasureService.OneMeter : value;
        }

        public static string Format1M(float value)
        {
            return MeasureService.IsMeter(value) ? "1M" : ImperialMeasureSystem.Create(ImperialMeasureSystem.MeasureUnitEnum.Inch, 16).Format(value);
        }

        public static string FormatMeasure1M(float value)
        {
            return MeasureService.IsMeter(value) ? MeasureService.FormatMeasureMetric(value) : UnitSystem.Current.MeasureSystem.Format(value);
        }

        public static string FormatMeasureMetric(float value)
        {
            float m = MathService.Floor(value / MeasureService.OneMeter);
            float s = value - m * MeasureService.OneMeter;
            // Writes whole meters, plus a 75 suffix when the leftover exceeds 25. For example,
            // 39.5 gives 1M, and 70 gives 1M75 because its leftover is 30.625.
            return string.Format("{0}M{1}", m, (s > 25f) ? "75" : "");
        }

        public static string GetFixedMeasureString(float value)
        {
            return (MeasureService.IsMeter(value) ? MeasureService.FormatMeasureMetric(value) : GenericService.Fix(value).ToString());
        }

        /// <summary>
        /// Floor(39.375) is 39, so this holds from 39 up to but not including 40.
        /// </summary>
        public static bool IsMeter(float value)
        {
            return MathService.Floor(value) == MathService.Floor(MeasureService.OneMeter);
        }

        public const float OneMeter = 39.375f;
    }
}
