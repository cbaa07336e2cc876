/*
 * A WPF binding converter between a numeric measurement and its text form. Formatting, validation
 * and parsing are all handed to the shared Measure helper.
 */
using static Foundation.UnitSystem;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Tortatia.MoDraw.Wpf.Converters
{
    /// <summary>
    /// Convertit une valeur numérique (mm) en texte formaté.
    /// </summary>
    public class MeasureConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // Accepts any value System.Convert can turn into a float, narrowing doubles before
            // formatting.
            float mm = System.Convert.ToSingle(value);

            return Measure.Format(mm);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;

            // Invalid text returns Binding.DoNothing, so the source keeps its previous value.
            if (!Measure.Validate(text))
                return Binding.DoNothing;

            return Measure.Parse(text);
        }
    }
}
