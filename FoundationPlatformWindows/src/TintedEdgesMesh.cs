using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Foundation.Platform.Windows
{
    /// <summary>
    /// A mesh whose edges, while tinted edges are enabled, are drawn in a darker shade of the mesh's
    /// own colour instead of the view's single edge colour.
    /// </summary>
    public class TintedEdgesMesh : Mesh
    {
        /// <summary>
        /// Shared by every canvas; Canvas3D sets it from the edge colour method.
        /// </summary>
        public static bool Enabled;

        /// <summary>
        /// From 0 (the mesh colour itself) to 1 (black).
        /// </summary>
        public static float Darkening;

        public TintedEdgesMesh(List<Point3D> vertices, List<IndexTriangle> triangles) : base(vertices, triangles)
        {
        }

        public TintedEdgesMesh(natureType nature, edgeStyleType edgeStyle) : base(nature, edgeStyle)
        {
        }

        /// <summary>
        /// The colour of this mesh's edges, given the view's single edge colour: while enabled, each
        /// channel of the mesh colour loses the Darkening share, e.g. 200 at 0.45 becomes 110.
        /// </summary>
        public Color GetEdgeColor(Color singleColor)
        {
            if (!Enabled)
                return singleColor;

            var keep = 1 - Math.Max(0, Math.Min(1, Darkening));
            return Color.FromArgb(Color.A, (int)Math.Round(Color.R * keep), (int)Math.Round(Color.G * keep), (int)Math.Round(Color.B * keep));
        }
    }
}
