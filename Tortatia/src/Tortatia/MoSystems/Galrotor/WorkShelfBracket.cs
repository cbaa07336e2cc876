/*
 * Renders a bracket as a 0.375-thick extruded outline with black edges and transparent fill,
 * rotated about X inside Save and Restore. Unlike RodBracket, its outline changes with Depth.
 */
using System.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;
using Extrusion = Utils.Core3D.Extrusion;

namespace Tortatia.MoSystems.Galrotor
{
    public class WorkShelfBracket : Part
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
        /// Only Depth is kept, and it is the only size the outline uses.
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
        /// A quadrilateral from the origin up to (Depth - 3, 6.5), then up to 7.125 and back to x
        /// 0. Depth 12 gives a top edge 9 long.
        /// </summary>
        private SketchPath GetPath2D()
        {
            var Path = new SketchPath();
            Path.Add(0, 0);
            Path.Add(Depth - 3, 6.5f);
            Path.Add(Depth - 3, 7.125f);
            Path.Add(0, 7.125f);
            return Path;
        }
    }
}
