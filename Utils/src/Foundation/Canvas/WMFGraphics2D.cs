/*
 * A GDI renderer that records drawing into an enhanced metafile instead of a window.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Foundation.Canvas
{
    public class WMFGraphics2D : GdiGraphics2D
    {
        private readonly Metafile Metafile;

        public WMFGraphics2D() : base(null, Color.Transparent)
        {
            // The screen device context is taken only to create the metafile and is released at
            // once; G is then created from the metafile.
            var Graphics = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero);
            var Handle = Graphics.GetHdc();
            Metafile = new Metafile(Handle, EmfType.EmfOnly);
            Graphics.ReleaseHdc(Handle);
            Graphics.Dispose();
            G = System.Drawing.Graphics.FromImage(Metafile);
            Save();
            MultipleMatrix(Utils.Core.Matrix3x3.Create(0, 0, 0, 1, -1));
            SetOriginMatrix();
        }

        public Image GetImage()
        {
            return Metafile;
        }

        protected override Color GetActiveColor(Color color)
        {
            // Outside printer mode the base mapping applies; in printer mode, opaque colors other
            // than black become white.
            if (!IsPrinter) return base.GetActiveColor(color);
            if (color.R == 0 & color.G == 0 & color.B == 0 | color.A == 0) return color;
            if (color.A != 255) return color;
            return Color.White;
        }

        public void Stop()
        {
            // Disposing G ends the metafile recording, so call Stop before using the image from
            // GetImage.
            G.Flush();
            G.Dispose();
        }
    }
}
