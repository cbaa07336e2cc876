/*
 * Models a closed gusset: a flat six-point outline 0.094 thick and 32 high, priced as one item
 * keyed by Width. The front view draws the outline dotted, with an optional "GUSSET" legend, and
 * the 3D view extrudes it. Both views take their points from GetVertices, so changing that outline
 * changes both.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing3D;
using Foundation.Drawing;
using Foundation.Canvas;
using Tortatia.MoMoney;

namespace Tortatia.Products.WheelBase
{
    public class GussetClosed : global::MoDraw.Product
    {
        public double Width { get; set; }
        public double Thickness { get { return 0.094; } }

        public string Color { get; set; }

        public override void Calculate(global::MoDraw.Quote quote)
        {
            // One gusset per instance, with Width filling the {0} placeholder of the item code.
            quote.AddProduct(1, "AF.430.{0:8TH}.01", this.Width);
        }

        public override void DrawFront(IDrawer drawer)
        {
            var pts = GetVertices().Select(v => new Vector2(v.X, v.Y));
            drawer.Save();

            // Only the height offset is applied, so the outline starts at x = 0 in the front view.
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
            // The legend is drawn only when Comment2D.DoDraw is set.
            if (!Comment2D.DoDraw) return;

            // For Width 20 the label sits at (15, 16) and the leader ends at (12, 0) on the bottom
            // edge, just right of the centre line.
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
            // After Place has positioned the drawer, the shared outline is extruded by the fixed
            // Thickness.
            drawer.DrawExtrusion(pts.ToArray(), this.Thickness, true, true);

            drawer.Restore();
        }
        /// <summary>
        /// The outline rises straight for 4.5 at both ends of a Width-wide base, then tapers to a
        /// 2-wide top at height 32 centred on Width/2. For Width 20 the top runs from x = 9 to x =
        /// 11.
        /// </summary>
        private List<Vertex3> GetVertices()
        {
            return new List<Vertex3>() {
                new Vertex3(0, 0),
                new Vertex3(Width, 0),
                new Vertex3(Width, 4.5),
                new Vertex3((Width / 2.0) +1, 32),
                new Vertex3((Width / 2.0) -1, 32),
                new Vertex3(0, 4.5)
            };
        }
    }
}
