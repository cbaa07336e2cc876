using System.Collections.Generic;
using OpenTK;

namespace DrawingNET {
    /// <summary>
    /// Builds solids from a closed profile in the XY plane of the drawing's current context.
    /// </summary>
    public static class Sculptor {
        /// <summary>
        /// Extrudes the profile along Z by length: the profile face at 0 and at length, and a face
        /// for each edge between them. A length of 0 gives the flat profile alone.
        /// </summary>
        public static void Extrusion(Drawing drawing, List<Vector3> profile, float length) {
            if (profile.Count == 0) return;
            drawing.DrawPolygon(profile);
            if (length == 0) return;

            var offset = new Vector3(0, 0, length);
            for (int i = 0; i < profile.Count; i++) {
                Vector3 a = profile[i];
                Vector3 b = profile[(i + 1) % profile.Count];
                drawing.DrawFace(a, b, b + offset, a + offset);
            }
            drawing.DrawPolygon(profile.ConvertAll(v => v + offset));
        }

        /// <summary>
        /// Wire frame of the same extrusion: the outline of the profile at 0 and at length, and the
        /// edge that joins each point to its copy.
        /// </summary>
        public static void ExtrusionWF(Drawing drawing, List<Vector3> profile, float length) {
            var offset = new Vector3(0, 0, length);
            for (int i = 0; i < profile.Count; i++) {
                Vector3 a = profile[i];
                Vector3 b = profile[(i + 1) % profile.Count];
                drawing.DrawLine(a.X, a.Y, a.Z, b.X, b.Y, b.Z);
                if (length == 0) continue;
                drawing.DrawLine(a.X, a.Y, length, b.X, b.Y, length);
                drawing.DrawLine(a.X, a.Y, a.Z, a.X, a.Y, length);
            }
        }
    }
}
