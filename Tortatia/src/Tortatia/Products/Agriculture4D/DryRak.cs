/*
 * Assembles a drying rack from two sides, a lower beam, evenly spaced supports and a top beam, and
 * prices it as one 120 item. The front, side and 3D views all walk the same part list, which is
 * built again on every call.
 */
using System;
using System.Collections.Generic;

using MoDraw;

using Utils.Core;

using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D
{
    public class DryRak : Product
    {
        public double Width { get; set; }
        public double Depth { get; set; }
        public String Color { get; set; }

        /// <summary>
        /// One item coded from width less 2 and depth, in the rack's colour.
        /// </summary>
        public override void Calculate(MoMoney.BOM quote)
        {
            String code = MoMoney.BOM.Format("4D.120.{0:0000_8TH}.{1:8TH}", Width - 2, Depth);
            quote.AddProduct(1, code, "", Color, Material.MaterialEnum.Normal);
        }

        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            // The front view shifts by Location X and Z, the side view below by Location Y and Z.
            drawer.Translate(Location.X, Location.Z);
            foreach (var product in GetProducts()) {
                product.DrawFront(drawer);
            }
            drawer.Restore();
        }

        public override void DrawSide(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.Y, Location.Z);
            foreach (var product in GetProducts()) {
                product.DrawSide(drawer);
            }
            drawer.Restore();
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            foreach (var product in GetProducts()) {
                product.Render(drawer);
            }
            drawer.Restore();
        }

        private IEnumerable<Product> GetProducts()
        {
            // The sides sit 1 in from each end, the second turned 180 and placed at the opposite
            // corner.
            yield return new DryRakSide {
                Location = new Point(1, Depth, 0),
                Orientation = new Orientation(90, 0, 0),
                Depth = Depth,
            };
            yield return new DryRakSide {
                Location = new Point(Width - 1, 0, 0),
                Orientation = new Orientation(90, 0, 180),
                Depth = Depth,
            };
            // The lower beam spans Width - 2.2 starting at 1.1, and the top beam spans Width - 6
            // starting at 3; neither is given Color.
            yield return new DryRakBeam {
                Location = new Point(1.1, Depth / 2.0, -0.1),
                Orientation = new Orientation(90, 90, 0),
                Width = Width - 2.2,
            };
            // One support per whole 12 of width, so 50.25 gives 4, with X values from
            // MathService.GetPositions over the full width; each support takes the rack colour.
            int supports = MathService.FloorInteger(Width / 12);
            foreach (var x in MathService.GetPositions(Width, supports)) {
                yield return new DryRakSupport {
                    Location = new Point(x, Depth / 2.0, -0.25),
                    Orientation = new Orientation(0, 0, 90),
                    Depth = Depth,
                    Color = Color,
                };
            }
            yield return new DryRakBeamTop {
                Location = new Point(3, Depth / 2.0, 0),
                Orientation = new Orientation(90, 90, 0),
                Width = Width - 6,
            };
        }
    }
}
