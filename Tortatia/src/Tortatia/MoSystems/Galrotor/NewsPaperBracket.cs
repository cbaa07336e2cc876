/*
 * Renders a fixed-size bracket as a five-point profile extruded 0.375 thick and rotated 90 about
 * (1, 0, 0).
 */
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class NewsPaperBracket : Part
    {
        public const float BRACKET_WIDTH = 0.375f;
        public const float BRACKET_HEIGHT = 13.5f;

        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }
        public override void SetSize(float Width, float Depth, float Height)
        {
            // Whatever size is requested, this passes width 0, depth 11.1875 and height 13.5, and
            // GetPath2D builds the outline from that Depth and Height.
            base.SetSize(0, 11.1875f, BRACKET_HEIGHT);
        }

        private Mesh GetMesh()
        {
            return Extrusion.Create(GetPath2D(), BRACKET_WIDTH, Color.Transparent, Color.Black, true, true);
        }

        private SketchPath GetPath2D()
        {
            SketchPath Path = new SketchPath();
            Path.Add(0, 0);
            // With those sizes the outline runs 11.1875 along the base, rises 1.5 at the far end,
            // then slopes back to x 1 at the 13.5 top.
            Path.Add(Depth, 0);
            Path.Add(Depth, 1.5f);
            Path.Add(1, Height);
            Path.Add(0, Height);

            return Path;
        }

    }
}
