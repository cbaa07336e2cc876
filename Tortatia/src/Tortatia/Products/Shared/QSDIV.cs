/*
 * Part with one rounded corner of radius 0.375. The 2D elevation traces the outline with the arc
 * centred near the X edge. The 3D render builds the profile in the mesh, where the arc is centred
 * near the Depth edge, extrudes it, and rotates it 90 degrees about the X axis.
 */
using Tortatia.MoParts;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Utils.Core3D;

namespace Tortatia.Products.Shared
{
    public class QSDIV : Part
    {
        const float RADIUS = 0.375f;

        public void DrawElevationB(IGraphics2D G, float X, float Y)
        {
            // The arc centre sits one radius in from both the left edge and the top edge. The
            // straight lines then meet the arc's ends, with the left line stopping at Height minus
            // RADIUS and the top line starting at X plus RADIUS.
            G.DrawArc(X + RADIUS, Y + Height - RADIUS, RADIUS, RADIUS, 90f, 180f);
            G.DrawLine(X, Y, X, Y + Height - RADIUS);
            G.DrawLine(X + RADIUS, Y + Height, X + Depth, Y + Height);
            G.DrawLine(X + Depth, Y + Height, X + Depth, Y);
            G.DrawLine(X + Depth, Y, X, Y);
        }

        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
        }

        /// <summary>
        /// The profile runs from the origin to (Depth, 0), arcs around the corner centred at (Depth
        /// − RADIUS, Height − RADIUS), and closes at (0, Height).
        /// </summary>
        private Mesh GetMesh()
        {
            var sketchPath = new SketchPath();

            sketchPath.Add(0, 0);
            sketchPath.Add(Depth, 0);
            sketchPath.AddArc(Depth - RADIUS, Height - RADIUS, RADIUS, 0, 90, 15);
            sketchPath.Add(0, Height);

            return Extrusion.Create(sketchPath);
        }
    }
}
