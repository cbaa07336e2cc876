using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Tortatia.MoDraw.Wpf.Converters
{
    /// <summary>
    /// Paints a System.Drawing.Color, as the view models hold them, with a WPF brush; anything
    /// else gives no brush.
    /// </summary>
    public class ColorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is System.Drawing.Color color))
                return null;

            return new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
