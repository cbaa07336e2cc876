/*
 * Splits a planar polygon given as 3D vertices into triangles by ear clipping. The vertices are
 * first projected to 2D by dropping the axis of the polygon's dominant normal. Simplify then
 * removes repeated and collinear points. The main loop repeatedly cuts off a convex corner that
 * contains no other remaining vertex. Triangles hold indices into the original points array. Input
 * it cannot handle, from too few points to zero area or no ear found, yields null instead of a
 * partial list.
 */
namespace Foundation.Drawing3D
{
    public static class PolygonTriangulator
    {
        private const double Epsilon = 1e-12;

        public static System.Collections.Generic.List<Triangle3> Triangulate(Vertex3[] points)
        {
            if (points.Length < 3)
            {
                return null;
            }
            double[] u, v;
            Project(points, out u, out v);
            var indices = Simplify(u, v);
            if (indices.Count < 3)
            {
                return null;
            }
            // The winding sign is multiplied into every later cross product, so the same convexity
            // and containment tests work for clockwise and counter-clockwise input.
            int orientation = System.Math.Sign(SignedArea(u, v, indices));
            if (orientation == 0)
            {
                return null;
            }
            var triangles = new System.Collections.Generic.List<Triangle3>(indices.Count - 2);
            // Caps the outer passes at n²; running out returns null.
            int attempts = indices.Count * indices.Count;
            while (indices.Count > 3)
            {
                if (attempts-- <= 0)
                {
                    return null;
                }
                bool found = false;
                for (int i = 0; i < indices.Count; i++)
                {
                    int prev = indices[(i + indices.Count - 1) % indices.Count];
                    int curr = indices[i];
                    int next = indices[(i + 1) % indices.Count];
                    // Corners turning against the winding, or straight within Epsilon, are reflex
                    // and cannot be ears.
                    if (Cross(u, v, prev, curr, next) * orientation <= Epsilon)
                    {
                        continue;
                    }
                    if (ContainsOtherPoint(u, v, indices, prev, curr, next, orientation))
                    {
                        continue;
                    }
                    // Example: the counter-clockwise unit square 0..3 gives ear (3, 0, 1) at i =
                    // 0, leaving [1, 2, 3] as the final triangle.
                    triangles.Add(new Triangle3
                    {
                        V1 = prev,
                        V2 = curr,
                        V3 = next
                    });
                    indices.RemoveAt(i);
                    found = true;
                    break;
                }
                if (!found)
                {
                    return null;
                }
            }
            triangles.Add(new Triangle3
            {
                V1 = indices[0],
                V2 = indices[1],
                V3 = indices[2]
            });
            return triangles;
        }

        private static void Project(Vertex3[] points, out double[] u, out double[] v)
        {
            double nx = 0, ny = 0, nz = 0;
            for (int i = 0; i < points.Length; i++)
            {
                Vertex3 current = points[i];
                Vertex3 next = points[(i + 1) % points.Length];
                // Newell's method: these sums over all edges give a vector normal to the polygon,
                // whose length grows with its area.
                nx += (current.Y - next.Y) * (current.Z + next.Z);
                ny += (current.Z - next.Z) * (current.X + next.X);
                nz += (current.X - next.X) * (current.Y + next.Y);
            }
            u = new double[points.Length];
            v = new double[points.Length];
            var ax = System.Math.Abs(nx);
            var ay = System.Math.Abs(ny);
            var az = System.Math.Abs(nz);
            for (int i = 0; i < points.Length; i++)
            {
                var p = points[i];
                // The axis with the largest normal component is dropped, so the projected area is
                // the largest of the three axis choices. The pairs (X,Y), (Z,X) and (Y,Z) are
                // cyclic, which keeps the orientation consistent with the normal.
                if (az >= ax && az >= ay)
                {
                    u[i] = p.X;
                    v[i] = p.Y;
                }
                else if (ay >= ax)
                {
                    u[i] = p.Z;
                    v[i] = p.X;
                }
                else
                {
                    u[i] = p.Y;
                    v[i] = p.Z;
                }
            }
        }

        private static System.Collections.Generic.List<int> Simplify(double[] u, double[] v)
        {
            var indices = new System.Collections.Generic.List<int>();
            for (int i = 0; i < u.Length; i++)
            {
                // Consecutive duplicates are skipped. The loop below drops trailing points equal
                // to the first, as when a closed ring repeats its start.
                if (indices.Count > 0 && SamePoint(u, v, indices[indices.Count - 1], i))
                {
                    continue;
                }
                indices.Add(i);
            }
            while (indices.Count > 1 && SamePoint(u, v, indices[0], indices[indices.Count - 1]))
            {
                indices.RemoveAt(indices.Count - 1);
            }
            var removed = true;
            // Removes one collinear vertex per pass and restarts, until a full pass removes none
            // or fewer than three remain.
            while (removed && indices.Count >= 3)
            {
                removed = false;
                for (int i = 0; i < indices.Count; i++)
                {
                    int prev = indices[(i + indices.Count - 1) % indices.Count];
                    int curr = indices[i];
                    int next = indices[(i + 1) % indices.Count];
                    if (System.Math.Abs(Cross(u, v, prev, curr, next)) > Epsilon)
                    {
                        continue;
                    }
                    indices.RemoveAt(i);
                    removed = true;
                    break;
                }
            }
            return indices;
        }

        private static bool SamePoint(double[] u, double[] v, int a, int b)
        {
            return System.Math.Abs(u[a] - u[b]) <= 1e-9 && System.Math.Abs(v[a] - v[b]) <= 1e-9;
        }

        private static double SignedArea(double[] u, double[] v, System.Collections.Generic.List<int> indices)
        {
            double area = 0;
            for (int i = 0; i < indices.Count; i++)
            {
                int a = indices[i];
                int b = indices[(i + 1) % indices.Count];
                area += u[a] * v[b] - u[b] * v[a];
            }
            return area / 2;
        }

        private static double Cross(double[] u, double[] v, int a, int b, int c)
        {
            // Twice the signed area of triangle a, b, c; positive when the turn a→b→c is
            // counter-clockwise in (u, v).
            return (u[b] - u[a]) * (v[c] - v[a]) - (v[b] - v[a]) * (u[c] - u[a]);
        }

        private static bool ContainsOtherPoint(double[] u, double[] v, System.Collections.Generic.List<int> indices, int a, int b, int c, int orientation)
        {
            foreach (var index in indices)
            {
                // The ear's own corners and any point coinciding with them are ignored, so
                // duplicates of those corners do not block the ear.
                if (index == a || index == b || index == c || SamePoint(u, v, index, a) || SamePoint(u, v, index, b) || SamePoint(u, v, index, c))
                {
                    continue;
                }
                double first = Cross(u, v, a, b, index) * orientation;
                double second = Cross(u, v, b, c, index) * orientation;
                double third = Cross(u, v, c, a, index) * orientation;
                // Points on an edge, within Epsilon, count as inside, so an ear touching another
                // vertex is rejected.
                if (first >= -Epsilon && second >= -Epsilon && third >= -Epsilon)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
