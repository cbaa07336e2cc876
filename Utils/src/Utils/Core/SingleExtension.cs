namespace Utils.Core
{
    /// <summary>
    /// The float helpers in extension form: truncation toward zero, rounding to a number of
    /// digits, the "M" module test, the current measure format and the text conversions that read "," or "." as the decimal separator.
    /// </summary>
    public static class SingleExtension
    {
        public static float Fix(this float value)
        {
            return GenericService.Fix(value);
        }

        public static float Round(this float value, int digits)
        {
            return MathService.Round(value, digits);
        }

        public static bool IsMeter(this float value)
        {
            return MeasureService.IsMeter(value);
        }

        /// <summary>
        /// The value in the current measure system (Foundation.UnitSystem.Measure).
        /// </summary>
        public static string Format(this float value)
        {
            return Foundation.UnitSystem.Measure.Format(value);
        }

        public static string SingleToString(this float value)
        {
            return SingleConverter.SingleToString(value);
        }

        public static float StringToSingle(this string expression)
        {
            return SingleConverter.StringToSingle(expression);
        }
    }
}
