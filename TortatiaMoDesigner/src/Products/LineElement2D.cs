/*
 * A single 2D line segment whose endpoint coordinates are stored as strings and converted on each
 * Draw.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;

namespace Tortatia.MoDesigner.Products
{
    public class LineElement2D : IElement2D
    {
        public string     X1 { get; set; }
        public string     Y1 { get; set; }

        public string     X2 { get; set; }
        public string     Y2 { get; set; }

        public string   Name { get; set; }
            
        public LineElement2D()
        {
            X1 = "0"; Y1 = "0";
            X2 = "0"; Y2 = "0";
        }

        public void Draw(IDrawer2D drawer)
        {
            var x1 = X1.DoubleValue();
            var y1 = Y1.DoubleValue();

            var x2 = X2.DoubleValue();
            var y2 = Y2.DoubleValue();

            // No translation is applied, so the endpoints are used as given in whatever frame the
            // drawer is in when the element is drawn.
            drawer.Save();
            drawer.DrawLine(x1, y1, x2, y2);
            drawer.Restore();
        }

        public override string ToString() => "Line - " + Name;
    }
}
