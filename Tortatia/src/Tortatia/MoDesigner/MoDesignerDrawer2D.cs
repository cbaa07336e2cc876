/*
 * Adapts the designer's IDrawer2D calls onto a Foundation IGraphics2D canvas. Doubles are narrowed
 * to floats, Vertex2 and Color4 go through the Extensions helpers, and text alignments are mapped
 * to the canvas enum. Dimension lines are drawn only when ShowDimensions is set. When an owning
 * CoreSystem is given, they reuse that system's named Dimension2D. Save, Restore, Translate,
 * Rotate and Scale pass straight through, and Transform maps a vertex through the canvas origin
 * matrix.
 */
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.Products.Shared;
using Utils.Core;
using IDrawer2D = Tortatia.MoDesigner.Drawing.IDrawer2D;
using TextAlign = Tortatia.MoDesigner.Drawing.TextAlign;


namespace Tortatia.MoDesigner
{
    public class MoDesignerDrawer2D : IDrawer2D
    {
        #region Fields

        protected IGraphics2D Drawer;
        protected CoreSystem CoreSystem;
        protected bool ShowDimensions;

        #endregion

        #region Constructors

        public MoDesignerDrawer2D(IDrawer drawer)
            : this(new DrawerGraphics2D(drawer))
        {
        }

        /// <summary>
        /// Every constructor chains to this one, so the canvas background, which serves as the fill
        /// colour, always starts white.
        /// </summary>
        public MoDesignerDrawer2D(IGraphics2D drawer)
        {
            Drawer = drawer;
            Drawer.SetBackGround(System.Drawing.Color.White);
        }

        public MoDesignerDrawer2D(IGraphics2D drawer, bool showDimensions)
            : this(drawer)
        {
            ShowDimensions = showDimensions;
        }

        /// <summary>
        /// Only this overload sets the origin matrix that Transform later reads through
        /// GetFromOriginMatrix.
        /// </summary>
        public MoDesignerDrawer2D(IGraphics2D drawer, CoreSystem system, bool showDimensions)
            : this(drawer, showDimensions)
        {
            CoreSystem = system;
            Drawer.SetOriginMatrix();
        }

        #endregion

        #region IDrawer2D Implementation

        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            Drawer.DrawLine((float)x1, (float)y1, (float)x2, (float)y2);
        }

        /// <summary>
        /// The fill is drawn first so the outline stays on top of it.
        /// </summary>
        public void DrawRectangle(double x, double y, double width, double height)
        {
            Drawer.FillRectangle((float)x, (float)y, (float)width, (float)height);
            Drawer.DrawRectangle((float)x, (float)y, (float)width, (float)height);
        }

        public void DrawPolygon(Vertex2[] points)
        {
            var list = new GenericCollection<System.Drawing.PointF>();
            list.AddRange(points.Select(p => p.ToPointF()));
            Drawer.DrawPolygon(list);
        }

        public void FillPolygon(Vertex2[] points)
        {
            var list = new GenericCollection<System.Drawing.PointF>();
            list.AddRange(points.Select(p => p.ToPointF()));
            Drawer.FillPolygon(list);
        }

        public void DrawText(double x, double y, string value, TextAlign horizontal, TextAlign vertical)
        {
            Drawer.DrawText((float)x, (float)y, value, true, Convert(horizontal), Convert(vertical));
        }

        /// <summary>
        /// Width runs along x from (x, y), and height only shifts the label from its default spot
        /// along +y. For example, x=10, y=0, width=30, height=5 gives PtA (10,0), PtB (40,0) and
        /// the text moved 5 along y.
        /// </summary>
        public void DrawDimensionHorizontal(string name, double x, double y, double angle, double width, double height)
        {
            if (!ShowDimensions)
                return;

            // With a CoreSystem the named dimension is fetched from it, and its kind, points and
            // text position are overwritten on every call.
            var dim = GetDimension(name);
            dim.eDimension = Dimension2D.EnumDimension.Horizontal;
            dim.PtA.Create((float)x, (float)y);
            dim.PtB.Create((float)x + (float)width, (float)y);
            dim.SetDefaultTextPosition();
            dim.PtText.Y += (float)height;
            dim.IsZoneMoveable = false;
            dim.Draw(Drawer);
        }

        /// <summary>
        /// Mirror of the horizontal case: width runs along +y and height moves the label toward −x.
        /// </summary>
        public void DrawDimensionVertical(string name, double x, double y, double angle, double width, double height)
        {
            if (!ShowDimensions)
                return;

            var dim = GetDimension(name);
            dim.eDimension = Dimension2D.EnumDimension.Vertical;
            dim.PtA.Create((float)x, (float)y);
            dim.PtB.Create((float)x, (float)y + (float)width);
            dim.SetDefaultTextPosition();
            dim.PtText.X -= (float)height;
            dim.IsZoneMoveable = false;
            dim.Draw(Drawer);
        }

        public void Save()
        {
            Drawer.Save();
        }

        public void Restore()
        {
            Drawer.Restore();
        }

        public void Translate(double x, double y)
        {
            Drawer.Translate((float)x, (float)y);
        }

        public void Rotate(double angle)
        {
            Drawer.Rotate((float)angle);
        }

        /// <summary>
        /// The point goes through PointF, so the result carries float precision only.
        /// </summary>
        public Vertex2 Transform(Vertex2 vertex)
        {
            var p = vertex.ToPointF();
            return Drawer.GetFromOriginMatrix().Transform(p).ToVertex2();
        }

        /// <summary>
        /// The stroke colour is the canvas foreground and the fill colour is its background.
        /// </summary>
        public void SetStrokeColor(Drawing.Color4 color)
        {
            Drawer.SetForeGround(color.ToColor());
        }

        public void SetFillColor(Drawing.Color4 color)
        {
            Drawer.SetBackGround(color.ToColor());
        }

        /// <summary>
        /// The canvas text height stands in for font size, in both the setter and GetFontSize.
        /// </summary>
        public void SetFontSize(double size)
        {
            Drawer.TextHeight = (float)size;
        }

        public double GetFontSize()
        {
            return Drawer.TextHeight;
        }

        public void SetTextCanBeRotated(bool value)
        {
            Drawer.IsTextRotated = value;
        }

        /// <summary>
        /// Width is returned in X and height in Y.
        /// </summary>
        public Vertex2 GetTextSize(string value)
        {
            var size = Drawer.GetTextSize(value);
            return new Vertex2
            {
                X = size.Width,
                Y = size.Height
            };
        }

        public void Scale(double x, double y)
        {
            Drawer.Scale((float)x, (float)y);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Maps each designer alignment to the same-named canvas value. Any unmatched value falls
        /// back to Begin.
        /// </summary>
        private Foundation.Canvas.TextAlign Convert(TextAlign alignement)
        {
            switch (alignement)
            {
                case Drawing.TextAlign.Begin:
                    return Foundation.Canvas.TextAlign.Begin;
                case Drawing.TextAlign.Middle:
                    return Foundation.Canvas.TextAlign.Middle;
                case Drawing.TextAlign.End:
                    return Foundation.Canvas.TextAlign.End;
                case Drawing.TextAlign.Baseline:
                    return Foundation.Canvas.TextAlign.Baseline;
                case Drawing.TextAlign.Top:
                    return Foundation.Canvas.TextAlign.Top;
            }
            return Foundation.Canvas.TextAlign.Begin;
        }

        /// <summary>
        /// Without a CoreSystem a fresh Dimension2D is built each time and not kept.
        /// </summary>
        private Dimension2D GetDimension(string name)
        {
            if (CoreSystem != null)
                return CoreSystem.GetNamedDimension(name);
            return new Dimension2D();
        }

        #endregion
    }
}
