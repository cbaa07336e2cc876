/*
 * Models the pair of beams that carry one shelf level. Render places two Beam products in the
 * kit's placed frame. The first sits at y=1 and the second at x=Depth, y=Width-1, turned 180
 * degrees, and both share the kit's width, beam position, beam height and hook height. DrawSide
 * draws a flat side view instead: the beam outline, then two black hook strips.
 */
using MoDraw;
using Foundation.Drawing;
using Foundation.Drawing3D;
using System.Collections.Generic;

using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.BulkRak
{
    public class BeamKit : Product
    {
        public double Width { get; set; }

        public double Depth { get; set; }

        public double BeamPosition { get; set; }

        public double BeamHeight { get; set; }

        public double HookHeight { get; set; }

        private IEnumerable<Product> GetProducts()
        {
            yield return new Beam { Location = new Point(0, 1, 0), Width = Width, BeamPosition = BeamPosition, BeamHeight = BeamHeight, HookHeight = HookHeight };
            // Turned 180 degrees about Z and offset by Depth, this beam mirrors the first across
            // the kit, so both beams face inward.
            yield return new Beam { Location = new Point(Depth, Width - 1, 0), Orientation = new Orientation(0, 0, 180), Width = Width, BeamPosition = BeamPosition, BeamHeight = BeamHeight, HookHeight = HookHeight };
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);

            foreach (var product in GetProducts())
            {
                product.Render(drawer);
            }

            // Restore pairs with the Save above, so the drawer state changed here does not carry
            // over to whatever the caller draws next.
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetColor(global::MoDraw.Color.Black);
            drawer.SetBackColor(global::MoDraw.Color.White);

            // The beam band runs from y=BeamPosition up by BeamHeight. With BeamPosition 2 and
            // BeamHeight 4 it spans 2 to 6.
            drawer.DrawRectangle(0, BeamPosition, Width, BeamHeight);
            drawer.SetBackColor(global::MoDraw.Color.Black);
            drawer.DrawRectangle(1, 0, 0.2, HookHeight);
            // Mirrors the left hook strip, which starts 1 in. For Width 48 this strip starts at
            // 48-1-0.2=46.8 and ends at 47.
            drawer.DrawRectangle(Width - 1 - 0.2, 0, 0.2, HookHeight);

            drawer.Restore();
        }
    }
}
