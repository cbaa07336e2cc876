/*
 * Supplies product-code formats to string.Format. GetFormat hands back one shared ICustomFormatter
 * for every request, and that formatter turns each argument into a number and renders it by a
 * named format code. A format may carry an offset after a plus sign, which is added before
 * rendering. Unknown codes and any exception fall back to the argument's plain text.
 */
using System;
using System.Globalization;

namespace Tortatia.MoDesigner.Helpers
{
    internal class ProductFormatProvider : IFormatProvider
    {
        private class ProductCustomFormatter : ICustomFormatter
        {
            public string Format(string format, object arg, IFormatProvider provider)
            {
                try
                {
                    // A format is either "code" or "code+offset"; for example, "00+1.5" adds 1.5
                    // and then renders with code "00".
                    if (format == null) format = "";
                    var parameters = format.Split('+');
                    format = parameters[0];
                    var offset = 0.0f;
                    if (parameters.Length > 1) offset = ToFloat(parameters[1]);
                    double value;
                    // The argument is parsed from its text. If that text is not a number, TryParse
                    // leaves value at 0, and the format still applies.
                    double.TryParse(arg.ToString(), out value);
                    value += offset;
                    switch (format)
                    {
                        case "#":
                            return FormatSharp(value);
                        case "0":
                            return Format0(value);
                        case "00":
                            return Format00(value);
                        case "000":
                            return Format000(value);
                        case "00.000":
                            return Format00_000(value);
                        case "000.000":
                            return Format000_000(value);
                        case "x10":
                            return FormatX10(value);
                        case "8TH":
                            return Format8th(value);
                        case "00_8TH":
                            return Format00_8th(value);
                        case "0000_8TH":
                            return Format0000_8th(value);
                        case "HALF":
                            return Format_Half(value);
                        case "NNDDD":
                            return FormatNNDDD(value);
                        case "NNNDDD":
                            return FormatNNNDDD(value);
                        case "#N":
                            return FormatNewTelletra(value);
                        case "SECx":
                            return FormatSecX(value);
                       // Unknown codes return the original argument unchanged, without the offset.
                       default:
                            return $"{arg}";
                    }
                }
                catch (Exception)
                {
                }
                // Any failure, such as a null argument or an unparsable offset, ends here and
                // yields the argument's own text.
                return $"{arg}";
            }

            public static float ToFloat(string text)
            {
                // The offset is written with a dot. Swapping in the current culture's separator
                // lets float.Parse read it under a comma culture.
                text = text.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                return float.Parse(text);
            }

            public static string FormatSharp(double value)
            {
                // Drops the fraction toward negative infinity: 3.7 gives "3" and -3.2 gives "-4".
                return $"{Math.Floor(value)}";
            }

            public static string Format0(double value)
            {
                return $"{value:0}";
            }

            public static string Format00(double value)
            {
                return $"{value:00}";
            }

            public static string Format000(double value)
            {
                return $"{value:000}";
            }

            public static string Format00_000(double value)
            {
                // A comma-decimal culture would print "05,250" for 5.25; the Replace forces
                // "05.250".
                return $"{value:00.000}".Replace(",", ".");
            }

            public static string Format000_000(double value)
            {
                return $"{value:000.000}".Replace(",", ".");
            }

            public static string FormatX10(double value)
            {
                // Renders tenths as a three-digit whole number: 4.5 becomes 45, printed "045".
                return $"{value*10:000}";
            }

            public static string Format8th(double value)
            {
                // Prints the whole part in two digits, then the eighths as one digit: for 3.5, the
                // whole part gives "03" and 0.5 × 8 = 4, so the result is "034".
                return $"{Math.Floor(value):00}{(value-Math.Floor(value))*8:0}";
            }

            public static string Format00_8th(double value)
            {
                // Same scheme as Format8th, but the whole part is unpadded: 3.5 gives "34".
                // Format0000_8th pads to three digits, giving "0034".
                return $"{Math.Floor(value):0}{(value - Math.Floor(value)) * 8:0}";
            }

            public static string Format0000_8th(double value)
            {
                return $"{Math.Floor(value):000}{(value - Math.Floor(value)) * 8:0}";
            }

            public static string Format_Half(double value)
            {
                // Shows the fraction in tenths: 3.5 gives "35".
                return $"{Math.Floor(value):0}{(value - Math.Floor(value)) * 10:0}";
            }

            public static string FormatNNDDD(double value)
            {
                var nn = Math.Floor(value);
                // Rounds the fraction to three places and scales it to whole thousandths: 12.5
                // gives nn 12 and ddd 500, so "12500". The next method pads nn to three digits,
                // giving "012500".
                var ddd = Math.Floor(Math.Round(value - nn, 3) * 1000);
                return $"{nn:00}{ddd:000}";
            }

            public static string FormatNNNDDD(double value)
            {
                var nn = Math.Floor(value);
                var ddd = Math.Floor(Math.Round(value - nn, 3) * 1000);
                return $"{nn:000}{ddd:000}";
            }

            private string FormatNewTelletra(double value)
            {
                // Rounds hundredths half up: 123.456 gives 123 and floor(45.6 + 0.5) = 46, so
                // "12346".
                return $"{Math.Floor(value):000}{Math.Floor((value - Math.Floor(value)) * 100 + 0.5):00}";
            }

            public static String FormatSecX(double value)
            {
                // Only these exact values map to a digit: 24 gives "0" and 39.375 gives "3". Any
                // other value yields an empty string.
                if (value.Equals(24)) return "0";
                if (value.Equals(30)) return "1";
                if (value.Equals(36)) return "2";
                if (value.Equals(39.375)) return "3";
                if (value.Equals(42)) return "4";
                if (value.Equals(48)) return "5";
                return "";
            }
        }

        private static ICustomFormatter CustomFormatter { get; }

        static ProductFormatProvider()
        {
            CustomFormatter = new ProductCustomFormatter();
        }

        /// <summary>
        /// The requested type is ignored; string.Format asks for ICustomFormatter and gets the
        /// shared formatter for every argument.
        /// </summary>
        public object GetFormat(Type type)
        {
            return CustomFormatter;
        }
    }
}
