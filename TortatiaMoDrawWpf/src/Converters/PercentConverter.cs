/*
 * Converts a fraction to percentage text and back for WPF bindings, using the binding culture in
 * both directions.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Tortatia.MoDraw.Wpf.Converters
{
    public class PercentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            double d = System.Convert.ToDouble(value, culture);

            // For example, 0.125 becomes "12.5 %", or "12,5 %" under French culture; "0.####"
            // keeps at most four decimals and drops trailing zeros.
            return (d * 100).ToString("0.####", culture) + " %";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Every % sign is removed, so "12.5 %" and "12.5" both give 0.125; empty or
            // unparseable text leaves the source unchanged.
            string s = (value as string)?.Replace("%", "").Trim();

            if (string.IsNullOrEmpty(s))
                return Binding.DoNothing;

            if (!double.TryParse(s, NumberStyles.Any, culture, out double d))
                return Binding.DoNothing;

            return d / 100.0;
        }
    }
}
