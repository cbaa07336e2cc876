/*
 * Builds a surface of revolution by sweeping each segment of a 2D path around the y axis in angle
 * steps of 10, making one quad per segment per step. Revolved gives the rotated positions and
 * Normal gives the vertex normals.
 */
using Utils.Core;

namespace Utils.Core3D
{
    public class Revolution
    {
        public static Mesh Create(SketchPath Path2D)
        {
            var mesh = new Mesh();
            var stepAngle = 10f;

            foreach (Vertex3D vertex in Path2D.Vertices)
            {
                // Angles 0, 10, ..., 360 give 37 quads per segment, and the last one spans 360 to
                // 370.
                for (float angle = 0f; angle <= 360f; angle += stepAngle)
                {
                    mesh.Faces.Add(CreateFace(vertex, Path2D.Vertices.GetNextRoll(vertex), angle, stepAngle));
                }
            }

            return mesh;
        }

        private static Face CreateFace(Vertex3D VertexA, Vertex3D VertexB, float Angle, float StepAngle)
        {
            var angleA = MathService.Atan2(VertexA.y, VertexA.x);
            var angleB = MathService.Atan2(VertexB.y, VertexB.x);

            return new Face
            {
                Vertices =
                {
                    VertexPNT.Create(Revolved(VertexA, Angle), Normal(Angle, angleA)),
                    VertexPNT.Create(Revolved(VertexA, Angle + StepAngle), Normal(Angle + StepAngle, angleA)),
                    VertexPNT.Create(Revolved(VertexB, Angle + StepAngle), Normal(Angle + StepAngle, angleB)),
                    VertexPNT.Create(Revolved(VertexB, Angle), Normal(Angle, angleB))
                }
            };
        }

        private static Vertex3D Normal(float Angle, float AngleY)
        {
            return new Vertex3D
            {
                x = MathService.Cos(Angle),
                y = MathService.Cos(AngleY),
                z = MathService.Sin(Angle)
            };
        }

        private static Vertex3D Revolved(Vertex3D Vertex, float Angle)
        {
            // The path's x becomes a radius. y is kept from the clone and the original z is
            // overwritten, so (2, 5) at an angle with cosine 0 and sine 1 lands at (0, 5, 2).
            var result = Vertex.Clone();
            result.x = Vertex.x * MathService.Cos(Angle);
            result.z = Vertex.x * MathService.Sin(Angle);
            return result;
        }
    }
}
