/*
 * Stores a box, given as a corner and a size, and renders a revolved circle centred in that box.
 * Only Width sets the radius; Depth and Height just shift the centre.
 */
using Foundation.Drawing3D;

namespace Utils.Core3D
{
    public class SphereBuilder
    {
        private float Depth;
        private float Height;
        private float Width;
        private float X;
        private float Y;
        private float Z;

        public static SphereBuilder Create(float X, float Y, float Z, float Width, float Depth, float Height)
        {
            return new SphereBuilder { X = X, Y = Y, Z = Z, Width = Width, Depth = Depth, Height = Height };
        }

        public void Render(IDrawer3D G3D)
        {
            var path = new SketchPath();
            G3D.Save();
            // The origin moves to the box centre, so the circle and its revolution are built
            // around (0, 0, 0).
            G3D.Translate(X + Width / 2f, Y + Depth / 2f, Z + Height / 2f);
            // A full circle of radius Width/2, centred at the origin, in 15° steps.
            path.AddArc(0f, 0f, Width / 2f, 0f, 360f, 15f);
            Revolution.Create(path).Render(G3D);
            G3D.Restore();
        }
    }
}
