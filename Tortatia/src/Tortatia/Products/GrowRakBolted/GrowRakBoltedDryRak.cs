/*
 * Models a dry rack as one priced item made of drawn parts. Calculate adds a single
 * bill-of-materials line coded from the rack's width and depth. The draw and render methods each
 * save the drawer state, shift to this rack's location, draw every part from GetProducts and then
 * restore the state. The parts are two sides, a lower beam, a row of supports and a top beam, each
 * placed relative to the rack's own origin.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Agriculture4D;
using Utils.Core;
using Product = MoDraw.Product;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedDryRak : Product
    {
        public double Width { get; set; }

        public double Depth { get; set; }

        public string Color { get; set; }

        public override void Calculate(BOM quote)
        {
            var code = BOM.Format("4D.122.{0:0000_8TH}.{1:8TH}", Width - 2, Depth);
            // The quote is not passed on to the parts, so this one line is all the rack adds.
            quote.AddProduct(1, code, "", Color, Material.MaterialEnum.Normal);
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            // The front view shifts by X and Z, and DrawSide shifts by Y and Z.
            drawer.Translate(Location.X, Location.Z);
            foreach (var product in GetProducts())
            {
                product.DrawFront(drawer);
            }
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.Y, Location.Z);
            foreach (var product in GetProducts())
            {
                product.DrawSide(drawer);
            }
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            foreach (var product in GetProducts())
            {
                product.Render(drawer);
            }
            drawer.Restore();
        }

        /// <summary>
        /// This is an iterator, so each draw or render call builds fresh part objects from the
        /// current Width, Depth and Color.
        /// </summary>
        private IEnumerable<Product> GetProducts()
        {
            yield return new DryRakSide
            {
                Location = new Point(1, Depth, 0),
                Orientation = new Orientation(90, 0, 0),
                Depth = Depth
            };

            // The two sides sit 1 in from each end and face opposite ways. The second side is
            // turned 180 and placed at depth 0 instead of Depth.
            yield return new DryRakSide
            {
                Location = new Point(Width - 1, 0, 0),
                Orientation = new Orientation(90, 0, 180),
                Depth = Depth
            };

            yield return new DryRakBeam
            {
                Location = new Point(1.1, Depth / 2.0, -0.1),
                Orientation = new Orientation(90, 90, 0),
                Width = Width - 2.2
            };

            // There is one support per full 12 of width: a 98.25 rack gets 8 supports, and a width
            // under 12 gets none.
            int numberOfVerticalBeams = MathService.FloorInteger(Width / 12);
            foreach (var x in MathService.GetPositions(Width, numberOfVerticalBeams))
            {
                yield return new DryRakSupport
                {
                    Location = new Point(x, Depth / 2.0, -0.25),
                    Orientation = new Orientation(0, 0, 90),
                    Depth = Depth,
                    Color = Color
                };
            }

            // The top beam is inset 3 from each end, which gives Width - 6.
            yield return new DryRakBeamTop()
            {
                Location = new Point(3, Depth / 2.0, 0),
                Orientation = new Orientation(90, 90, 0),
                Width = Width - 6
            };

        }
    }
}
