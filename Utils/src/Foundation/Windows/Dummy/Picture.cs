/*
 * Windowless picture holder that stores the image, minimum size and flags without displaying
 * anything.
 */
using System.Drawing;

namespace Foundation.Windows.Dummy;

internal class Picture : Windows.Picture.IPicture
{
    public Size MinimumSize { get; set; }
    public Image Image { get; set; }
    public bool Visible { get; set; }
    public bool Enabled { get; set; }
}
