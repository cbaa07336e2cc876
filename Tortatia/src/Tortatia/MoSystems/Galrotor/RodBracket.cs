/*
 * Renders a bracket as a 0.375-thick extruded outline with black edges and transparent fill. It is
 * rotated 90 degrees about X inside Save and Restore, so the rotation does not carry over to later
 * drawing.
 */
using System.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;
using Extrusion = Utils.Core3D.Extrusion;

namespace Tortatia.MoSystems.Galrotor
{
    public class RodBracket : Part
    {
        public const float BRACKET_WIDTH = 0.375f;

        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            {
                G3D.Rotate(90, 1, 0, 0);
                GetMesh().Render(G3D);
            }

            G3D.Restore();
        }

        /// <summary>
        /// Only Depth is kept; width and height are forced to 0.
        /// </summary>
        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(0, Depth, 0);
        }

        private Mesh GetMesh()
        {
            return Extrusion.Create(GetPath2D(), BRACKET_WIDTH, Color.Transparent, Color.Black,
                true, true);
        }

        /// <summary>
        /// The outline uses fixed coordinates, so the bracket does not scale with Depth.
        /// </summary>
        private SketchPath GetPath2D()
        {
            var Path = new SketchPath();
            Path.Add(0, 0);
            Path.Add(0.52f, -0.370f);
            Path.Add(9.46f, 2.640f);
            Path.AddArc(8.48f, 4.57f, 2.09f, -63, 90, 15);
            Path.Add(0, 6.66f);
            return Path;
        }
    }
}
