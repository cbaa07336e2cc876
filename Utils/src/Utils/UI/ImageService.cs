using System.Drawing;

namespace Utils.UI;

public static class ImageService
{
    /// <summary>
    /// A copy of the image whose background colour, the colour of its lower-left pixel, is
    /// transparent.
    /// </summary>
    public static Image MakeTransparent(Image image)
    {
        var bitmap = new Bitmap(image);
        bitmap.MakeTransparent();
        return bitmap;
    }
}
