using System;
using System.Collections.Generic;
using OpenTK;

namespace DrawingNET {
    /// <summary>
    /// A 2D profile in the XY plane, built point by point; arcs are added as points along the arc.
    /// Sculptor extrudes it along Z.
    /// </summary>
    public class Sketch {
        readonly List<Vector3> Vectors = new List<Vector3>();

        public void Add(float x, float y) {
            Vectors.Add(new Vector3(x, y, 0));
        }

        /// <summary>
        /// Points on the arc of centre (x, y) from startAngle to endAngle in degrees, one every
        /// stepAngle degrees, both ends included (0 to 90 by 15 gives 7 points).
        /// </summary>
        public void AddArc(float x, float y, float radius, float startAngle, float endAngle, float stepAngle) {
            int steps = (int)Math.Floor((endAngle - startAngle) / stepAngle + 0.001);
            for (int i = 0; i <= steps; i++) {
                double angle = MathHelper.DegreesToRadians(startAngle + i * stepAngle);
                Add(x + (float)(Math.Cos(angle) * radius), y + (float)(Math.Sin(angle) * radius));
            }
        }

        public List<Vector3> GetVectors() {
            return Vectors;
        }
    }
}
