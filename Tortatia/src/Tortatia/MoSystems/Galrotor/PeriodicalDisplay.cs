/*
 * Renders a display panel as a thin bent profile extruded over Width, closed by a 0.150-thick end
 * panel at each end.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class PeriodicalDisplay : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D, 0, Width, 0, 90, 0, 0);
            // This end panel is placed at 0.150, equal to its thickness, the same way the main
            // extrusion of length Width is placed at Width.
            Extrusion.Create(GetSidePath2D(), 0.150f).Render(G3D, 0, 0.150f, 0, 90, 0, 0);
            Extrusion.Create(GetSidePath2D(), 0.150f).Render(G3D, 0, Width, 0, 90, 0, 0);
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            // Depth is forced to 0.75 while Width and Height pass through, so the 0 depth the
            // assemblies pass is replaced.
            base.SetSize(Width, 0.75f, Height);
        }

        private SketchPath GetPath2D()
        {
            SketchPath Path = new SketchPath();
            Path.Add(1, 0);
            // The outline is a 1-long foot, a rise of Height and a 0.44 lip the other way; Height
            // 14 gives (1,0), (0,0), (0,14), (-0.44,14).
            Path.Add(0, 0);
            Path.Add(0, Height);
            Path.Add(-0.44f, Height);

            return Path;
        }

        private SketchPath GetSidePath2D()
        {
            SketchPath Path = new SketchPath();
            Path.Add(0, 0);   
            Path.Add(0.88f, 0);   
            Path.Add(0.88f, Height);    
            Path.Add(0, Height);

            return Path;
        }

    }
}
