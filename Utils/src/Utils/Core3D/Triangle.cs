/*
 * Draws one filled triangle with its own material and no contour, inside Save and Restore so the
 * drawer's settings are put back.
 */
using System.Drawing;
using Foundation.Drawing3D;

namespace Utils.Core3D
{
    public class Triangle
    {
        public Material3D Material;
        public VertexPNT V1;
        public VertexPNT V2;
        public VertexPNT V3;

        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(Material);
            drawer.SetContour(Color.Empty);
            drawer.DrawTriangle(V1.V, V2.V, V3.V);
            drawer.Restore();
        }
    }
}
