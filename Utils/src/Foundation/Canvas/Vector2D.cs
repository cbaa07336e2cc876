/*
 * A two-point segment used for snapping and placement. NearPoint and FindPoint move points into a
 * frame tied to a segment, test or clip them there, and map the result back with the same matrix
 * or its inverse.
 */
using System;
using System.Drawing;
using Utils.Core;

namespace Foundation.Canvas
{
    public class Vector2D
    {
        public PointF PtA;
        public PointF PtB;

        public Vector2D() { }

        public Vector2D(PointF PtA, PointF PtB)
        {
            this.PtA = PtA;
            this.PtB = PtB;
        }

        public float Angle => MathService.Atan2(PtB.Y - PtA.Y, PtB.X - PtA.X);

        private float Length => (float)MathService.GetDistance(PtA, PtB);

        /// <summary>
        /// Lays a bar of length objWidth at objPt, turned by objAngle, and moves the bar and this
        /// segment into the bar's frame. It returns the y of the clipped end with the smaller y, or
        /// -1 when there is no x overlap or that y is negative. Example: bar at (0, 0), width 10,
        /// angle 0, segment (-5, 0) to (5, 10): the end is clipped to (0, 5), giving 5, newObjPt
        /// (0, 0) and newVectorPt (0, 5).
        /// </summary>
        public float FindPoint(PointF objPt, float objAngle, float objWidth, ref PointF newObjPt, ref PointF newVectorPt)
        {
            Vector2D Obj = new Vector2D();
            Vector2D Vec = new Vector2D();
            Matrix3x3 M = new Matrix3x3();
            Obj.PtA = objPt;
            Obj.PtB = new PointF(Obj.PtA.X + objWidth, Obj.PtA.Y);
            Obj.RotateAt(Obj.PtA.X, Obj.PtA.Y, objAngle);
            Vec.PtA = new PointF(PtA.X, PtA.Y);
            Vec.PtB = new PointF(PtB.X, PtB.Y);
            M.Rotate(-Obj.Angle);
            M.Translate(-Obj.PtA.X, -Obj.PtA.Y);
            Obj.Multiply(M);
            Vec.Multiply(M);
            PointF T;

            // Ordering the ends by x lets the clipping below treat PtA as the left end.
            if (Vec.PtA.X > Vec.PtB.X)
            {
                T = Vec.PtA;
                Vec.PtA = Vec.PtB;
                Vec.PtB = T;
            }

            if (Vec.PtA.X < Obj.PtB.X & Vec.PtB.X > Obj.PtA.X)
            {
                if (Vec.PtA.X < Obj.PtA.X)
                {
                    // The cut-off x length times the tangent of the segment's angle gives the y
                    // change, which keeps the clipped end on the line.
                    double H1 = Math.Abs(Obj.PtA.X - Vec.PtA.X);
                    double H2 = Math.Tan(MathService.Deg2Rad(Vec.Angle));
                    Vec.PtA.Y += (float)(H1 * H2);
                    Vec.PtA.X = Obj.PtA.X;
                }

                if (Vec.PtB.X > Obj.PtB.X)
                {
                    double H1 = Math.Abs(Vec.PtB.X - Obj.PtB.X);
                    double H2 = Math.Tan(MathService.Deg2Rad(Vec.Angle));
                    Vec.PtB.Y -= (float)(H1 * H2);
                    Vec.PtB.X = Obj.PtB.X;
                }

                float result;
                if (Vec.PtA.Y <= Vec.PtB.Y)
                {
                    T = new PointF(Vec.PtA.X, Vec.PtA.Y);
                    result = T.Y;
                }
                else
                {
                    T = new PointF(Vec.PtB.X, Vec.PtB.Y);
                    result = T.Y;
                }

                newObjPt = new PointF(T.X, 0);
                newVectorPt = new PointF(T.X, T.Y);
                newObjPt = M.Inversion().Transform(newObjPt);
                newVectorPt = M.Inversion().Transform(newVectorPt);
                if (result >= 0) return result;
                return -1;
            }

            return -1;
        }

        /// <summary>
        /// Works in a frame with PtA at the origin and the segment along x. A point within Distance
        /// of the segment snaps onto it, or onto an end it passes by at most Distance; other points
        /// are unchanged. Example: segment (0, 0) to (10, 0), Distance 0.5: (5, 0.3) becomes (5,
        /// 0), (-0.4, 0.2) becomes (0, 0), and (12, 0.1) stays.
        /// </summary>
        public void NearPoint(ref PointF Point, float Distance)
        {
            Matrix3x3 M = new Matrix3x3();
            M.Translate(PtA.X, PtA.Y);
            M.Rotate(Angle);
            Point = M.Inversion().Transform(Point);
            if (Math.Abs(Point.Y) <= Distance)
            {
                if (Point.X >= 0 & Point.X <= Length) Point.Y = 0;
                if (Point.X < 0 & Point.X >= -Distance)
                {
                    Point.X = 0;
                    Point.Y = 0;
                }

                if (Point.X > Length & Point.X <= Length + Distance)
                {
                    Point.X = Length;
                    Point.Y = 0;
                }
            }

            Point = M.Transform(Point);
        }

        public void RotateAt(float X, float Y, float Angle)
        {
            Matrix3x3 M = new Matrix3x3();
            M.RotateAt(Angle, new PointF(X, Y));
            Multiply(M);
        }

        private void Multiply(Matrix3x3 Matrix)
        {
            PtA = Matrix.Transform(PtA);
            PtB = Matrix.Transform(PtB);
        }
    }
}
