using System.Drawing;
using OpenTK;

namespace DrawingNET {
    /// <summary>
    /// Finds the polygon of a drawing under a point: the drawing is walked as for painting, each
    /// polygon is brought into the same space as the point, and the last one that holds the
    /// point, the one painted on top, is kept.
    /// </summary>
    public class SelectionDrawer : Drawer {
        private PointF Pointer;

        public Node SelectedNode;

        public void Select(Drawing drawing, Vector3 pointer) {
            Pointer = new PointF(pointer.X, pointer.Y);
            SelectedNode = null;
            drawing.Draw(this);
        }

        public override void DrawPolygon(PolygonNode polygon) {
            if (Contains(polygon))
                SelectedNode = polygon;
        }

        public override void DrawText(TextNode text) {
        }

        /// <summary>
        /// Even-odd test of the pointer against the polygon's outline.
        /// </summary>
        private bool Contains(PolygonNode polygon) {
            bool inside = false;
            int count = polygon.Vectors.Count;
            for (int i = 0, j = count - 1; i < count; j = i++) {
                PointF a = CreatePoint(polygon.Vectors[i]);
                PointF b = CreatePoint(polygon.Vectors[j]);
                if ((a.Y > Pointer.Y) != (b.Y > Pointer.Y)
                    && Pointer.X < (b.X - a.X) * (Pointer.Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }
    }
}
