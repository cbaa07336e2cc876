/*
 * Canvas object that draws an image loaded lazily from project content by name and placed inside
 * its Width by Height box. SetContent clears both cached bytes and image, so the next Paint
 * fetches the named content again. Nothing is drawn while the content is missing.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Foundation.Canvas;
using Utils.Core;
using Utils.Geometry;
using Utils.Model;

namespace Tortatia.MoDraw.Main
{
    public class ImageObject2D : Object2D
    {
        private byte[] Content;
        private Image Image;
        public string ContentName;
        public ImageObject2D()
        {
            // Default box of 100 by 50 until resized.
            Width = 100;
            Height = 50;
        }
        public override void Paint(IGraphics2D drawer)
        {
            CacheImage();
            if (Image is null) { return; }
            // Placement comes from the image's pixel size and the object's box through
            // Utility.CenterRectangle.
            var rect = Utility.CenterRectangle(new SizeF(Image.Width, Image.Height), new SizeF(Width, Height));
            drawer.DrawPicture(Image, rect.X, rect.Y, rect.Width, rect.Height);
        }
        public void SetContent(string name)
        {
            ContentName = name;
            Image = null;
            Content = null;
        }
        public override DialogResult ShowProperties()
        {
            var f = new ImageObject2DForm();
            f.Initialize(this);
            var result = f.ShowDialog();
            CanvasEnvironment.Redraw(false);
            return result;
        }
        private void CacheImage()
        {
            if (Image is null == false) { return; }
            // If bytes are already loaded but no image exists, loading is not retried until
            // SetContent clears Content.
            if (Content is not null) { return; }
            Content = MoDrawMain.Instance.Project.GetContent(ContentName);
            if (Content is null) { return; }
            using var ms = new MemoryStream(Content);
            var img = Image.FromStream(ms);
            // The decoded image goes through Utility.AutoCropImage before it is cached.
            Image = Utility.AutoCropImage(img);
        }
    }
}
