using System.Collections.Generic;
using System.Drawing;
using Foundation.Drawing3D;
using OpenTK;

namespace DrawingNET {
    /// <summary>
    /// A closed outline of points, filled with BackColor and stroked with ForeColor.
    /// </summary>
    public class PolygonNode : Node {
        public List<Vector3> Vectors = new List<Vector3>();
        public Color ForeColor;
        /// <summary>
        /// SetBackColor passes a Color here, so Material3D must convert from Color.
        /// </summary>
        public Material3D BackColor;

        public void Add(Vector3 vector) {
            Vectors.Add(vector);
        }

        public void SetForeColor(Color color) {
            ForeColor = color;
        }

        public void SetBackColor(Color color) {
            BackColor = color;
        }

        public override void Draw(Drawer drawer) {
            drawer.DrawPolygon(this);
        }

        public override Bounds3 GetBounds() {
            Bounds3 bounds = new Bounds3();
            // Reset comes before merging, so the result covers only this node's vectors.
            bounds.Reset();
            // A node with NoBounds set returns the reset bounds, whatever its vectors.
            if (NoBounds)
                return bounds;
            foreach (Vector3 vector in Vectors) {
                bounds.Merge(vector);
            }
            return bounds;
        }
    }
}
