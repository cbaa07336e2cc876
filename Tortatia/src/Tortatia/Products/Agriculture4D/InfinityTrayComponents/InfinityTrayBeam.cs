/*
 * Renders one side beam of an InfinityTray in 3D as a beam cube plus two sloped hook extrusions,
 * one near each end. Hook heights come from Type, Side, Section and IsFullLength. When the tray is
 * not full length, the right side's hooks and its beam cube are both raised by an extra 0.5.
 * Render applies the Location and Orientation that InfinityTray.GetProducts set, and each hook
 * saves and restores the drawer so that its own transform stays local.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.Agriculture4D.InfinityTrayComponents
{
    public class InfinityTrayBeam : Product
    {
        public enum BeamSide
        {
            Left, Right
        }

        public InfinityTray.Beam Type { get; set; }
        public int Section { get; set; }
        public bool IsFullLength { get; set; }

        public BeamSide Side { get; set; }
        public double Width { get; set; }

        public double BeamPosition { get; set; }
        public double BeamHeight { get; set; }
        public double HookHeight { get; set; }

        public override void Render(IDrawer3D drawer)
        {
            // diffY lifts the far-end hook relative to the near one, and extra raises the whole
            // right side when not full length; for example High, Right, Section 1, not full gives
            // hooks at z -0.5 at the far end and 0 at the near end.
            double diffY = IsFullLength ? 1.0 : 0.5;
            double extra = IsFullLength ? 0.0 : 0.5;

            drawer.Save();
            Place(drawer);

            switch (Type)
            {
                case InfinityTray.Beam.High:
                    switch (Side)
                    {
                        case BeamSide.Left:
                            RenderHook(drawer, 0, 0, 1 - Section, false);
                            // Far-end hooks sit at y Width - 2 and are mirrored so they face the
                            // opposite way.
                            RenderHook(drawer, 0, (Width - 2), 1 + diffY - Section, true);
                            break;
                        case BeamSide.Right:
                            RenderHook(drawer, 0, (Width - 2), -Section + extra, true);
                            RenderHook(drawer, 0, 0, diffY - Section + extra, false);
                            break;
                    }
                    break;
                case InfinityTray.Beam.Center:
                    switch (Side)
                    {
                        case BeamSide.Left:
                            // Center hooks use the High heights shifted up by 1 on each side.
                            RenderHook(drawer, 0, 0, 2 - Section, false);
                            RenderHook(drawer, 0, (Width - 2), 2 - Section + diffY, true);
                            break;
                        case BeamSide.Right:
                            RenderHook(drawer, 0, (Width - 2), 1 - Section + extra, true);
                            RenderHook(drawer, 0, 0, 1 - Section + diffY + extra, false);
                            break;
                    }
                    break;
            }

            RenderBeam(drawer);

            drawer.Restore();
        }

        private void RenderBeam(IDrawer3D drawer)
        {
            // Same 0.5 lift as extra in Render, keeping the right beam cube aligned with its
            // hooks.
            double yExtra = IsFullLength ? 0 : 0.5;
            switch (Side)
            {
                case BeamSide.Left:
                    // Arguments are position then size: a 1-wide cube starting at y 0.1 and
                    // running Width - 2.2 along the beam, raised 1 above BeamPosition on the left.
                    drawer.DrawCube(0, 0.1, BeamPosition + 1, 1, Width - 1.2 - 1, BeamHeight);
                    break;
                case BeamSide.Right:
                    drawer.DrawCube(0, 0.1, BeamPosition + yExtra, 1, Width - 1.2 - 1, BeamHeight);
                    break;
                default:
                    break;
            }
        }

        private void RenderHook(IDrawer3D drawer, double x, double y, double z, bool inverted)
        {
            // Closed hook profile in the hook's local plane, ending on its start point, extruded
            // by HookHeight.
            var points = new[] {
                new Point(0,0),
                new Point(1.5, 0),
                new Point(1.5, 0.1),
                new Point(-0.1, 0.1), // ohne Dach
                new Point(-0.1, -1),
                new Point(0, 0)
            };

            drawer.Save();
            drawer.Translate(x, y, z);
            if (inverted)
            {
                // Mirroring y and then rotating by the negated slope gives the same tilt as the
                // non-inverted hook, applied to a mirrored profile.
                drawer.Scale(1, -1, 1);
                drawer.Rotate(-InfinityTray.Slope, 1, 0, 0);
            }
            else
            {
                drawer.Rotate(InfinityTray.Slope, 1, 0, 0);
            }

            drawer.DrawExtrusion(points, HookHeight);
            drawer.Restore();
        }
    }
}
