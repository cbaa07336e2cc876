/*
 * Encodes a value as three integer digits and two hundredths digits, rounded half up, and parses
 * such text back by searching for a matching sixteenth.
 */
using System;

namespace Tortatia.MoMoney.Products
{
    internal class NewTelletraFormatter : Formatter
    {
        public override string Format(Variant value)
        {
            return FormatNewTelletraNumber(value.floatValue);
        }

        public static string FormatNewTelletraNumber(float value)
        {
            // Example: 2.5 gives 2 and floor(50 + 0.5) = 50, so "00250".
            return string.Format("{0:000}{1:00}", Math.Floor(value), Math.Floor(((value - Math.Floor(value)) * 100) + 0.5));

        }


        public override string GetRegular()
        {
            return "([0-9]{5})";
        }

        /// <summary>
        /// Example: "00250" starts at 2 and matches at i = 8, giving 2.5; "00233" matches no
        /// sixteenth and gives 2.
        /// </summary>
        public override Variant GetValue(string text)
        {
            var number = float.Parse(text.Substring(0, 3));
            for (var i = 0; i <= 16; i++)
            {
                if (text == FormatNewTelletraNumber(number + (i / 16.0f)))
                {
                    number = number + (i / 16.0f);
                }
            }
            return new Variant(number);
        }
    }
}
