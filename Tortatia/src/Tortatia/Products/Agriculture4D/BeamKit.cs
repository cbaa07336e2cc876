/*
 * Pairs two Beam models that face each other across the shelf depth, and draws a flat side outline
 * of them. Shelf classes build one from their dimensions and use it for rendering, side drawing
 * and position math.
 */
using System.Collections.Generic;

using MoDraw;
using Foundation.Drawing3D;

namespace Tortatia.Products.Agriculture4D {
    public class BeamKit : Product {

        public double Width { get; set; }
        public double Depth { get; set; }
        public double BeamPosition { get; set; }
        public double BeamHeight { get; set; }
        public double HookHeight { get; set; }

        /// <summary>
        /// The first beam sits at Y 1; the second is moved to the far depth and to Width - 1 and
        /// turned 180 about Z, so the two mirror each other.
        /// </summary>
        private IEnumerable<Product> GetProducts() {
            yield return new Beam {
                Location = new Point(0, 1, 0),
                Width = Width,
                BeamPosition = BeamPosition,
                BeamHeight = BeamHeight,
                HookHeight = HookHeight,
            };
            yield return new Beam {
                Location = new Point(Depth, Width - 1, 0),
                Orientation = new Orientation(0, 0, 180),
                Width = Width,
                BeamPosition = BeamPosition,
                BeamHeight = BeamHeight,
                HookHeight = HookHeight,
            };
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            foreach (var product in GetProducts()) {
                product.Render(drawer);
            }
            drawer.Restore();
        }

        /// <summary>
        /// The outline is a white beam rectangle at BeamPosition, BeamHeight tall and Width long,
        /// plus two black uprights 0.2 wide and HookHeight tall at x 1 and Width - 1.2.
        /// </summary>
        public override void DrawSide(Foundation.Drawing.IDrawer drawer) {
            drawer.Save();
            drawer.SetColor(Color.Black);
            drawer.SetBackColor(Color.White);
            drawer.DrawRectangle(0, BeamPosition, Width, BeamHeight);
            drawer.SetBackColor(Color.Black);
            drawer.DrawRectangle(1, 0, 0.2, HookHeight);
            drawer.DrawRectangle(Width - 1 - 0.2, 0, 0.2, HookHeight);
            drawer.Restore();
        }
    }

}
