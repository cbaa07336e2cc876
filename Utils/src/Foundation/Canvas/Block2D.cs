/*
 * Holds a named group of 2D primitives (arcs, circles, lines, text) as Element2D records and draws
 * or renders them as one unit. The Add methods only append records. Draw passes an offset on to
 * each element, and Paint uses no offset. The 3D Render wraps all elements in the block's own
 * translation and z-rotation. A static Elevation is shared by every block and changed only for the
 * length of one Render call.
 */
using System.Linq;
using System.Drawing;
using Foundation.Drawing3D;
using Utils.Core;

namespace Foundation.Canvas
{
    public class Block2D : Object2D
    {
        public string Name;

        public GenericCollection<Element2D> Elements = new GenericCollection<Element2D>();

        public void AddArc(double x, double y, double radiusW, double radiusH, double startAngle, double endAngle)
        {
            AddArc((float)x, (float)y, (float)radiusW, (float)radiusH, (float)startAngle, (float)endAngle);
        }

        public void AddArc(float x, float y, float radiusW, float radiusH, float startAngle, float endAngle)
        {
            Elements.Add(new Element2D { eElement = Element2D.EnumElement.ELEMENT_ARC, X = x, Y = y, Radius = radiusW, RadiusH = radiusH, aStart = startAngle, aEnd = endAngle });
        }

        public void AddCircle(float x, float y, float radius)
        {
            Elements.Add(new Element2D { eElement = Element2D.EnumElement.ELEMENT_CIRCLE, X = x, Y = y, Radius = radius });
        }

        public void AddLine(float x1, float y1, float x2, float y2)
        {
            Elements.Add(new Element2D { eElement = Element2D.EnumElement.ELEMENT_LINE, X = x1, Y = y1, X2 = x2, Y2 = y2 });
        }

        public void AddText(double x, double y, string text, float textHeight, float rotation, TextAlign horzAlign, TextAlign vertAlign)
        {
            Elements.Add(new Element2D { eElement = Element2D.EnumElement.ELEMENT_TEXT, X = (float)x, Y = (float)y, Text = text, TextHeight = textHeight, Rotation = rotation, HorzAlign = horzAlign, VertAlign = vertAlign });
        }

        public void Clear()
        {
            Elements.Clear();
        }

        public void Draw(IGraphics2D drawer, float x, float y)
        {
            foreach (var element in Elements) element.Draw(drawer, x, y);
        }

        /// <summary>
        /// Only each element's X, Y anchor counts, as a zero-size rectangle, and an empty block
        /// gives RectangleF.Empty. Example: lines starting at (0,0) and (5,3) give the rectangle 0,
        /// 0, 5, 3.
        /// </summary>
        public RectangleF GetRectangle()
        {
            return Elements
                .Select(element => new RectangleF(element.X, element.Y, 0, 0))
                .DefaultIfEmpty(RectangleF.Empty)
                .Aggregate(RectangleF.Union);
        }

        public override void Paint(IGraphics2D drawer)
        {
            Draw(drawer, 0, 0);
        }

        public static float Elevation = 120;

        public void Render(IDrawer3D drawer, float elevation)
        {
            // Elevation is static, so it is swapped in for this call and restored afterwards;
            // blocks rendered later see the old value again.
            float oldElevation = Elevation;
            Elevation = elevation;
            Render(drawer);
            Elevation = oldElevation;
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(X, Y, 0);
            drawer.Rotate(Angle, 0, 0, 1);
            foreach (var element in Elements) element.Render(drawer, X, Y);
            drawer.Restore();
        }

        public void SetOffset(float x, float y)
        {
            // Both endpoints move, so a line is shifted rather than stretched.
            foreach (var element in Elements)
            {
                element.X += x;
                element.Y += y;
                element.X2 += x;
                element.Y2 += y;
            }
        }
    }
}
