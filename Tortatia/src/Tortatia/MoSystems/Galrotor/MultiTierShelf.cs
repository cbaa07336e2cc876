/*
 * Renders a stepped shelf as one profile extruded over Width, plus four small support pieces,
 * placed at 0 and Width in the second coordinate.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class MultiTierShelf : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D, 0, Width, 0, 90, 0, 0);
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, 0, 3, 90, 0, 0);
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, Width, 3, 90, 0, 0);
            Extrusion.Create(GetPath2DSide()).Render(G3D, 4, 0, 0, 90, 0, 0);
            Extrusion.Create(GetPath2DSide()).Render(G3D, 4, Width, 0, 90, 0, 0);
        }

        private SketchPath GetPath2D()
        {
            SketchPath Path = new SketchPath();
            // From a 0.31 lip at the top, the outline steps down to levels 6.75, 3.75 and 0.75 at
            // x 0, 4 and 8, then drops to 0 and ends in a small 0.375 return.
            Path.Add(-0.31f, 6.5f);
            Path.Add(-0.31f, 6.75f);
            Path.Add(0f, 6.75f);
            Path.Add(0f, 3.75f);
            Path.Add(4f, 3.75f);
            Path.Add(4f, 0.75f);
            Path.Add(8f, 0.75f);
            Path.Add(8f, 0.75f);
            Path.Add(8f, 0f);
            Path.Add(7.375f, 0f);
            Path.Add(7.375f, 0.375f);
            Path.Add(7.6875f, 0.375f);

            return Path;
        }

        private SketchPath GetPath2DSide()
        {
            SketchPath Path = new SketchPath();
            // A trapezoid 0.6875 tall, 2.5625 wide at y 0.75 (0.71875 to 3.28125), narrowing to
            // 1.9375 at y 0.0625.
            Path.Add(0.71875f, 0.75f);
            Path.Add(1.03125f, 0.0625f);
            Path.Add(2.96875f, 0.0625f);
            Path.Add(3.28125f, 0.75f);

            return Path;
        }
    }
}
