using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Tortatia.MoDraw.Wpf.Converters
{
    /// <summary>
    /// Shows a System.Drawing.Image, as the view models hold them, in a WPF Image; anything else
    /// gives no image.
    /// </summary>
    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is System.Drawing.Image image))
                return null;

            using (var stream = new MemoryStream())
            {
                // PNG keeps the alpha channel and is a format WPF can decode.
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                // Rewind the stream, or the decoder starts reading at the end and finds no data.
                stream.Position = 0;

                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // OnLoad decodes the whole stream in EndInit, so the stream can be disposed when
                // the using block ends.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
                // Freezing lets the bitmap be used from threads other than the one that made it.
                bitmap.Freeze();
                return bitmap;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way only; changes made on the target never reach the source.
            return Binding.DoNothing;
        }
    }
}
