/*
 * Draws one line segment between two vertex positions in the edge's colour, inside Save and
 * Restore so the contour colour doesn't carry over.
 */
using System.Drawing;
using Foundation.Drawing3D;

namespace Utils.Core3D
{
    public class Edge
    {
        public Color Color;
        public VertexPNT V1;
        public VertexPNT V2;

        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetContour(Color);
            drawer.DrawLine(V1.V, V2.V);
            drawer.Restore();
        }
    }
}
