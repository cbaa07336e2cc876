/*
 * Holds a 2D outline as Vertex3D points with z = 0, built point by point or from arcs, and
 * converts to and from PointF lists. AddArc uses a plain float loop, or a finer counted loop when
 * the global curve detail is above 1.
 */
using System;
using System.Drawing;
using Foundation.Drawing3D;
using Utils.Core;
using Utils.Geometry;

namespace Utils.Core3D
{
    public class SketchPath
    {
        public GenericCollection<Vertex3D> Vertices = new GenericCollection<Vertex3D>();

        public void Add(float X, float Y)
        {
            Vertices.Add(Vertex3D.Create(X, Y, 0f));
        }

        public void Add(PointF Point)
        {
            Add(Point.X, Point.Y);
        }

        public void AddArc(float X, float Y, float Radius, float StartAngle, float EndAngle, float StepAngle)
        {
            AddArc(X, Y, Radius, Radius, StartAngle, EndAngle, StepAngle);
        }

        public void AddArc(float X, float Y, float RadiusW, float RadiusH, float StartAngle, float EndAngle, float StepAngle)
        {
            var curveDetail = Drawing3DQuality.Current.CurveDetail;
            // With curve detail 2, start 0, end 90 and step 30, the step becomes 15 and the
            // counted loop adds 7 points, from 0 to 90.
            if (curveDetail > 1 && StepAngle != 0f)
            {
                AddArcDetailed(X, Y, RadiusW, RadiusH, StartAngle, EndAngle, StepAngle / curveDetail);
                return;
            }

            // The angle is accumulated, so rounding can drop the end point. StepAngle must be
            // positive or the loop never ends. A StartAngle above EndAngle adds nothing.
            for (float angle = StartAngle; angle <= EndAngle; angle += StepAngle)
            {
                Add(X + MathService.Cos(angle) * RadiusW, Y + MathService.Sin(angle) * RadiusH);
            }
        }

        private void AddArcDetailed(float X, float Y, float RadiusW, float RadiusH, float StartAngle, float EndAngle, float StepAngle)
        {
            // The 0.001 keeps a quotient such as 5.9999 from flooring to 5 and losing the last
            // point.
            var steps = (int)Math.Floor((EndAngle - StartAngle) / StepAngle + 0.001);
            for (int i = 0; i <= steps; i++)
            {
                var angle = StartAngle + i * StepAngle;
                Add(X + MathService.Cos(angle) * RadiusW, Y + MathService.Sin(angle) * RadiusH);
            }
        }

        public static SketchPath FromPolygon(Polygon Polygon)
        {
            var path = new SketchPath();
            foreach (PointF point in Polygon.GetPoints())
            {
                path.Add(point);
            }
            return path;
        }

        public GenericCollection<PointF> GetPoints()
        {
            var points = new GenericCollection<PointF>();
            foreach (Vertex3D vertex in Vertices)
            {
                points.Add(new PointF(vertex.x, vertex.y));
            }
            return points;
        }
    }
}
