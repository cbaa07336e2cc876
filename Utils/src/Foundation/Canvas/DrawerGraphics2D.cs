/*
 * A GenericGraphics2D that forwards lines, polygon outlines, filled polygons and text to an
 * IDrawer. Coordinates pass through ConvertPoint first. Lines and outlines take the context's
 * foreground colour and fills its background colour, each set between Drawer.Save and Restore.
 * Clear, pictures and points draw nothing.
 */
using System.Linq;
using System.Drawing;

using Utils.Core;

using Foundation.Drawing;
using Color4 = Foundation.Drawing.Color4;

namespace Foundation.Canvas
{
    public class DrawerGraphics2D : GenericGraphics2D
    {
        protected IDrawer Drawer;

        public DrawerGraphics2D(IDrawer drawer)
        {
            Drawer = drawer;
        }

        public override void Clear(Color color)
        {
        }

        public override void DrawLineDirect(float x1, float y1, float x2, float y2)
        {
            PointF Left = ConvertPoint(new PointF(x1, y1));
            PointF Right = ConvertPoint(new PointF(x2, y2));
            Drawer.Save();
            Drawer.SetColor(new Color4(Context.ForeColor), 0);
            Drawer.DrawLine(Left.X, Left.Y, Right.X, Right.Y);
            Drawer.Restore();
        }

        public override void DrawPicture(Image image, float x, float y, float width, float height)
        {
        }

        public override void DrawPoint(float x, float y)
        {
        }

        public override void DrawPolygon(GenericCollection<PointF> points)
        {
            // GetConvertedArrayPoints applies the conversion, and each point then becomes a
            // Vector2 for the drawer's path call.
            PointF[] Points = GetConvertedArrayPoints(points);
            Drawer.Save();
            Drawer.SetColor(new Color4(Context.ForeColor), 0);
            Drawer.DrawPath(Points.Select(v => new Vector2(v.X, v.Y)).ToArray());
            Drawer.Restore();
        }

        /// <summary>
        /// Like the line and polygon paths, the position is converted, and it is shifted by
        /// half the measured text size. The angle is ignored.
        /// </summary>
        public override void DrawTextDirect(float x, float y, float angle, string text)
        {
            // Text measured at 40 by 10 is drawn at Position.X + 20 and Position.Y + 5. No colour
            // is set here, unlike the line and polygon paths.
            SizeF Size = GetTextSize(text);
            PointF Position = ConvertPoint(new PointF(x, y));
            Drawer.DrawString(text, Position.X + (Size.Width / 2), Position.Y + Size.Height / 2);
        }

        public override void FillPolygon(GenericCollection<PointF> points)
        {
            PointF[] Points = GetConvertedArrayPoints(points);
            Drawer.Save();
            Drawer.SetBackColor(new Color4(Context.BackColor));
            Drawer.FillPath(Points.Select(v => new Vector2(v.X, v.Y)).ToArray());
            Drawer.Restore();
        }

        /// <summary>
        /// Sizes come from the drawer itself, and DrawTextDirect offsets text by this measurement.
        /// </summary>
        public override SizeF GetTextSize(string text)
        {
            return Drawer.MeasureString(text);
        }
    }
}
