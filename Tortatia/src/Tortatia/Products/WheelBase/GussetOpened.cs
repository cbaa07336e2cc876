/*
 * Models an opened gusset, which matches the closed one except for a lower shoulder at 1.148 and a
 * different item code keyed by Width. The front view draws the outline dotted, with an optional
 * "GUSSET" legend, and Render extrudes the same outline by 0.094. Both views take their points
 * from GetVertices.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing3D;
using Foundation.Drawing;
using Foundation.Canvas;
using Tortatia.MoMoney;

namespace Tortatia.Products.WheelBase
{
    public class GussetOpened : global::MoDraw.Product
    {
        public double Width { get; set; }
        public double Thickness { get { return 0.094; } }

        public string Color { get; set; }

        public override void Calculate(global::MoDraw.Quote quote)
        {
            // One gusset per instance; Width fills the {0} placeholder of the item code.
            quote.AddProduct(1, "MODCARGUS.{0:x10}.01", this.Width);
        }

        public override void DrawFront(IDrawer drawer)
        {
            var pts = GetVertices().Select(v => new Vector2(v.X, v.Y));
            drawer.Save();

            // Only the vertical offset is applied; the outline's x starts at 0.
            drawer.Translate(0, this.Location.Z);

            drawer.Save();
            drawer.SetPenStyle(PenStyle.Dotted);
            drawer.DrawPath(pts.ToArray());
            drawer.Restore();
            DrawFrontLegend(drawer);
            drawer.Restore();
        }

        private void DrawFrontLegend(IDrawer drawer)
        {
            // No legend unless Comment2D.DoDraw is set.
            if (!Comment2D.DoDraw) return;
            
            // For Width 30 the label sits at (20, 16) and the leader ends at (17, 0).
            System.Drawing.PointF commentLoc = new System.Drawing.PointF((float)(5 + this.Width / 2), 16);
            System.Drawing.PointF commentEndLoc = new System.Drawing.PointF((float)(this.Width / 2 + 2), 0);            
            Parts.Instance.DrawCommentLegend((IGraphics2D)drawer, commentLoc.X, commentLoc.Y, commentEndLoc.X, commentEndLoc.Y, "GUSSET", Arrow.Direction.NONE);

        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            this.Place(drawer);
            drawer.SetMaterial(ColorChart.GetMaterial(Color));
            var pts = GetVertices();
            // The outline is extruded by the fixed Thickness after Place has set the position.
            drawer.DrawExtrusion(pts.ToArray(), this.Thickness, true, true);

            drawer.Restore();
        }
        /// <summary>
        /// The straight sides stop at 1.148 instead of 4.5, then taper to a 2-wide top at height 32
        /// centred on Width/2. For Width 30 the top runs from x = 14 to x = 16.
        /// </summary>
        private List<Vertex3> GetVertices()
        {
            return new List<Vertex3>() {
                new Vertex3(0, 0),
                new Vertex3(Width, 0),
                new Vertex3(Width, 1.148),
                new Vertex3((Width / 2.0) +1, 32),
                new Vertex3((Width / 2.0) -1, 32),
                new Vertex3(0, 1.148)
            };
        }
    }
}
