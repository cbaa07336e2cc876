/*
 * Renders a display as one continuous profile extruded along Width, plus two side plates at 0 and
 * Width. The size is fixed at 5.548 deep and 8.048 tall whatever the caller passes.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;
using Extrusion = Utils.Core3D.Extrusion;

namespace Tortatia.MoSystems.Galrotor
{
    public class UniversalDisplay : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            // back and top
            Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D, 0, Width, 0, 90, 0, 0);
            // sides
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, 0, 0, 90, 0, 0);
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, Width, 0, 90, 0, 0);
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, 5.548f, 8.048f);
        }

        /// <summary>
        /// The profile starts at the inner end of the top fold and runs out to -0.75 and up to
        /// Height. It then goes down the back to 0, along the shelf to Depth, and down 0.75. It
        /// ends back inside at Depth - 0.281. SlottedUniversalDisplay splits this same outline into
        /// its two folds.
        /// </summary>
        private SketchPath GetPath2D()
        {
            var Path = new SketchPath();
            Path.Add(-0.344f, Height - 0.281f);
            Path.Add(-0.344f, Height - 0.531f);
            Path.Add(-0.75f, Height - 0.531f);
            Path.Add(-0.75f, Height);
            Path.Add(0, Height);
            Path.Add(0, 0);
            Path.Add(Depth, 0);
            Path.Add(Depth, -0.75f);
            Path.Add(Depth - 0.531f, -0.75f);
            Path.Add(Depth - 0.531f, -0.344f);
            Path.Add(Depth - 0.281f, -0.344f);
            return Path;
        }

        /// <summary>
        /// The side plate uses fixed coordinates, 0.69 deep from 0.42 to 7.46, so it does not
        /// follow Height.
        /// </summary>
        private SketchPath GetPath2DSide()
        {
            var Path = new SketchPath();
            Path.Add(0, 0.42f);
            Path.Add(-0.69f, 0.53f);
            Path.Add(-0.69f, 7.35f);
            Path.Add(0, 7.46f);
            return Path;
        }
    }
}
