/*
 * A drawing surface that records into a Windows metafile on disk, marked as a printer so selection
 * frames and lock icons are not drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Utils.Core;

namespace Foundation.Canvas
{
    public class MetaFileGraphics2D : GdiGraphics2D
    {
        private Metafile Metafile = null;

        /// <summary>
        /// ".wmf" is appended before the file name is validated; the folder stays as given.
        /// </summary>
        public MetaFileGraphics2D(string filename) : base(null, Color.Transparent)
        {
            this.Open(Path.Combine(Path.GetDirectoryName(filename), FileService.GetValidFileName(Path.GetFileName(filename) + ".wmf")));
            this.IsPrinter = true;
            this.IsMetaFile = true;
            this.Save();
            this.MultipleMatrix(Matrix3x3.Create(0, 0, 0, 1, -1));
        }

        /// <summary>
        /// Must be called after drawing to release the graphics and the metafile.
        /// </summary>
        public void Close()
        {
            G.Dispose();
            Metafile.Dispose();
        }

        protected override Color GetActiveColor(Color color)
        {
            // & binds tighter than |, so black of any alpha and any fully transparent color pass
            // through unchanged; every other color, such as red, is drawn white.
            if (color.R == 0 & color.G == 0 & color.B == 0 | color.A == 0)
            {
                return color;
            }
            else
            {
                return Color.White;
            }
        }

        private void Open(string filename)
        {
            // The 1x1 bitmap's device context only serves as the reference device for creating the
            // metafile.
            Graphics g = Graphics.FromImage(new Bitmap(1, 1));
            IntPtr hdc = g.GetHdc();
            Metafile = new Metafile(filename, hdc);
            g.ReleaseHdc(hdc);

            g = Graphics.FromImage(Metafile);
            g.Clear(Color.White);
            g.PageUnit = GraphicsUnit.Pixel;

            Configure(g, Color.White);
        }
    }
}
