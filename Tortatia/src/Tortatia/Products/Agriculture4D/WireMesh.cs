/*
 * Lays stock mesh pieces across Width and spaces them evenly inside Width minus 2, centered on x
 * 0. The quote and every view are passed on to one SingleWireMesh per piece. The front and side
 * views are drawn 2 below Location.Z.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.Agriculture4D
{
    public partial class WireMesh : Product
    {
        public string Color { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }

        protected virtual IEnumerable<Product> GetWireMeshes()
        {
            foreach (var (x, width) in GetWireMeshPositions())
            {
                yield return new SingleWireMesh()
                {
                    Location = new Point(x, 0, 0),
                    Width = width,
                    Depth = Depth,
                    Color = Color,
                };
            }
        }

        /// <summary>
        /// Worked for Width 80: actual 78, pieces 45.5 and 25.5 summing to 71, gap 7 over 3 spaces
        /// about 2.333, so centers at about -13.917 and 23.917 and the last piece ends 2.333 before
        /// 39.
        /// </summary>
        protected IEnumerable<(double X, double Width)> GetWireMeshPositions()
        {
            // GetWidths is lazy, so Count, Sum and the loop each run it again; it is
            // deterministic, so all three see the same pieces.
            var widths = GetWidths(Width);
            // One gap before the first piece, one between each pair and one after the last.
            int count = widths.Count() + 1;
            double actual = Width - 2;
            double squeezed = actual - widths.Sum();
            double spacing = squeezed / count;
            double x = -(actual / 2) + spacing;
            foreach (var width in widths)
            {
                yield return (x + width / 2, width);
                x += width + spacing;
            }
        }


        public override void Calculate(MoMoney.BOM quote)
        {
            foreach (var wireMesh in GetWireMeshes())
            {
                wireMesh.Calculate(quote);
            }
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(0, Location.Z - 2);
            foreach (var wireMesh in GetWireMeshes())
            {
                wireMesh.DrawFront(drawer);
            }
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            // The side view shifts by half the Width.
            drawer.Translate(Width / 2, Location.Z - 2);
            foreach (var wireMesh in GetWireMeshes())
            {
                wireMesh.DrawSide(drawer);
            }
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            foreach (var wireMesh in GetWireMeshes())
            {
                wireMesh.Render(drawer);
            }
            drawer.Restore();
        }
    }
}
