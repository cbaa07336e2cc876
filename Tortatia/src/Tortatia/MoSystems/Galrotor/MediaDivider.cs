/*
 * Draws a divider as a vertical line of length Height in side view and, in 3D, as an extruded
 * four-point tapered profile.
 */
using Tortatia.MoParts;
using Utils.Core;
using Foundation.Drawing3D;
using Utils.Core3D;
using Foundation.Canvas;

namespace Tortatia.MoSystems.Galrotor
{
    public class MediaDivider : Part
    {
        public override void DrawSide(IGraphics2D G, float X, float Y)
        {
            G.DrawLine(X, Y, X, Y + Height);
        }
        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }

        /// <summary>
        /// The profile is fixed: 4.75 wide at the bottom, 0.625 at the top and 7 tall. The 3D shape
        /// therefore ignores the part's size, and a new mesh is built on each render.
        /// </summary>
        private Mesh GetMesh()
        {
            SketchPath Path = new SketchPath();
            Path.Add(0, 0);
            Path.Add(4.75f, 0);
            Path.Add(0.625f, 7);
            Path.Add(0, 7);

            return Extrusion.Create(Path);
        }  
    }
}
