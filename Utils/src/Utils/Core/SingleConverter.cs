/*
 * Converts between text and float for the AbstractConverter scheme. Parsing maps both comma and
 * period to the current culture's decimal separator, and it yields 0 for empty text, unparsable
 * text or the culture's NaN text. Formatting uses the current culture and then turns commas into
 * periods, so a decimal comma is written as a period. When formatting fails, the result is "0",
 * and the error is shown only in interactive sessions.
 */
using Foundation.Windows;
using System;
using System.Globalization;

namespace Utils.Core
{
    public class SingleConverter : AbstractConverter
    {
        public override object FromText(string text, Type type) => StringToSingle(text);

        public override string ToText(object obj, Type type)
        {
            try
            {
                // The unboxing cast throws for any boxed type other than float, such as a double,
                // and that case ends in the catch block.
                return SingleToString((float)obj);
            }
            catch (Exception exception)
            {
                ShowException(exception, obj, type);
                return "0";
            }
        }

        public override string ToText(string format, object obj, Type type)
        {
            try
            {
                return SingleToString(format, (float)obj);
            }
            catch (Exception exception)
            {
                ShowException(exception, format, obj, type);
                return "0";
            }
        }

        public static float StringToSingle(string expression)
        {
            if (string.IsNullOrEmpty(expression)) return 0;
            // Both separators become the culture's own separator. In a comma culture, "1.5" and
            // "1,5" both parse as 1.5; in a period culture, "1,000" becomes "1.000" and parses as
            // 1.
            expression = GenericService.Replace(expression, ",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            expression = GenericService.Replace(expression, ".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            try
            {
                float value = float.NaN;
                // The text is compared with the current culture's text for NaN, and that text maps
                // to 0 instead of NaN.
                if (value.ToString() == expression)
                {
                    return 0;
                }
                return float.Parse(expression);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        internal static string SingleToString(float value) => value.ToString().Replace(",", ".").Trim();
        private static string SingleToString(string format, float value) => value.ToString(format).Replace(",", ".").Trim();
        private static void ShowException(Exception ex, params object[] args)
        {
            // No dialog is shown in a non-interactive process, and any failure while showing the
            // error is swallowed.
            if (!UIService.UserInteractive) return;
            try
            {
                var argsString = string.Join(", ", args);
                UIService.ShowError($"{ex.Message}: {argsString}\n\n{ex.StackTrace}", "Error");
            }
            catch (Exception)
            {
            }
        }
    }
}
