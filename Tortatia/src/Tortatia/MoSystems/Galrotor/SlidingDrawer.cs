/*
 * Renders a drawer tray from cubes. It has a 0.25 floor, two end walls 0.25 thick that span Width
 * - 1 between two side walls 0.5 thick, all 2.25 tall above the floor. Evenly spaced 0.1 dividers
 * are added between the ends.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.Galrotor
{
    public class SlidingDrawer : Part
    {
        protected int DividerCount;

        /// <summary>
        /// The divider count is fixed when the drawer is built; nothing else in the class changes
        /// it.
        /// </summary>
        public SlidingDrawer(int dividerCount)
        {
            DividerCount = dividerCount;
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.DrawCube(0, 0, 0, Depth, Width, 0.25f);
            drawer.DrawCube(0, 0.5f, 0.25f, 0.25f, Width - 1, 2.25f);
            drawer.DrawCube(0, 0, 0.25f, Depth, 0.5f, 2.25f);
            drawer.DrawCube(0, Width - 0.5f, 0.25f, Depth, 0.5f, 2.25f);
            drawer.DrawCube(Depth - 0.25f, 0.5f, 0.25f, 0.25f, Width - 1, 2.25f);
            RenderDividers(drawer);
        }

        /// <summary>
        /// Height is forced to 0. The tray's 2.5 total height comes from the fixed values in
        /// Render, not from the part size.
        /// </summary>
        public override void SetSize(float width, float depth, float height)
        {
            base.SetSize(width, depth, 0);
        }

        private void RenderDividers(IDrawer3D drawer)
        {
            // With no dividers the method returns early, so no spacing is worked out.
            if (DividerCount == 0) return;
            // Example: Width 30 and 2 dividers give spacing 10, so i starts at 10 and steps by 10
            // while i < Width - Offset / 2.
            var Offset = Width / (DividerCount + 1);
            for (var i = Offset; i < Width - Offset / 2; i += Offset) drawer.DrawCube(0.25f, i, 0.25f, Depth - 0.5f, 0.1f, 2.25f);
        }
    }
}
