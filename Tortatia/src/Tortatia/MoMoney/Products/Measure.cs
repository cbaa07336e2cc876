/*
 * Converts float measures to text: Measure formats values as imperial inches or as an integer
 * followed by one eighths digit, and MeasureFormatter exposes the numeric text through the
 * Formatter interface.
 */
using System;

using Utils.Core;

namespace Tortatia.MoMoney.Products
{
    public class Measure
    {
        public static string Format(float Value)
        {
            MeasureSystem measureSystem = ImperialMeasureSystem.Create(ImperialMeasureSystem.MeasureUnitEnum.Inch, 16);
            return measureSystem.Format(Value);
        }

        public static string Format8th(float Value)
        {
            return Format8th("{0:00}{1:0}", Value);
        }

        /// <summary>
        /// Floor gives the integer part and the remainder times 8 the eighths digit: 1.5 with the
        /// default pattern gives "01" and 4, so "014".
        /// </summary>
        public static string Format8th(string Format, float Value)
        {
            return string.Format(Format, Math.Floor(Value), (Value - Math.Floor(Value)) * 8);

        }

    }

    internal class MeasureFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return Converter.SingleToString(value.floatValue);
        }

        public override string GetRegular()
        {
            return "()";
        }

        public override Variant GetValue(string text)
        {
            return new Variant(0);
        }
    }
}
