/*
 * Snaps one canvas object onto another when a corner of one lies within a distance of an edge of
 * the other. Only the object given to the constructor is ever moved, by shifting its X and Y by
 * the snap offset. GlueTo first tries that object's corners against the other object's edges, then
 * its edges against the other object's corners. It stops at the first pair that produces a move.
 */
using System;
using System.Drawing;
using Utils.Core;

namespace Foundation.Canvas
{
    public class ObjectGlue
    {
        /// <summary>
        /// Decimal places used to decide whether a snap offset counts as zero.
        /// </summary>
        private const int RoundNumber = 2;
        private readonly Object2D ObjectA;

        public ObjectGlue(Object2D Object2D)
        {
            ObjectA = Object2D;
        }

        /// <summary>
        /// The edges form a closed loop around the glue rectangle, (X, Y) to (X+W, Y) to (X+W, Y+H)
        /// to (X, Y+H) and back, and each point is in absolute coordinates.
        /// </summary>
        public GenericCollection<Vector2D> GetAbsoluteVectorList(Object2D Object2D)
        {
            GenericCollection<Vector2D> Collection = new GenericCollection<Vector2D>();
            RectangleF B = Object2D.GetGlueRectangle();
            Collection.Add(GetAbsoluteVector(Object2D, B.X, B.Y, B.X + B.Width, B.Y));
            Collection.Add(GetAbsoluteVector(Object2D, B.X + B.Width, B.Y, B.X + B.Width, B.Y + B.Height));
            Collection.Add(GetAbsoluteVector(Object2D, B.X + B.Width, B.Y + B.Height, B.X, B.Y + B.Height));
            Collection.Add(GetAbsoluteVector(Object2D, B.X, B.Y + B.Height, B.X, B.Y));
            return Collection;
        }

        public Vector2D GetAbsoluteVector(Object2D Object2D, float X1, float Y1, float X2, float Y2)
        {
            return new Vector2D(Object2D.GetAbsolutePoint(X1, Y1), Object2D.GetAbsolutePoint(X2, Y2));
        }

        public GenericCollection<PointF> GetAbsolutePointList(Object2D Object2D)
        {
            GenericCollection<PointF> Collection = new GenericCollection<PointF>();
            RectangleF B = Object2D.GetGlueRectangle();
            Collection.Add(Object2D.GetAbsolutePoint(B.X, B.Y));
            Collection.Add(Object2D.GetAbsolutePoint(B.X + B.Width, B.Y));
            Collection.Add(Object2D.GetAbsolutePoint(B.X + B.Width, B.Y + B.Height));
            Collection.Add(Object2D.GetAbsolutePoint(B.X, B.Y + B.Height));
            return Collection;
        }

        /// <summary>
        /// NearPoint snaps a copy of the corner onto the edge. The offset from the corner to that
        /// copy moves ObjectA. Example: corner (10, 10.3), edge (0, 10) to (20, 10), Distance 0.5:
        /// the copy becomes (10, 10), ObjectA moves by (0, -0.3), and true is returned.
        /// </summary>
        public bool GluePointOnVector(PointF Pt, Vector2D Vector, float Distance)
        {
            PointF P = new PointF(Pt.X, Pt.Y);
            Vector.NearPoint(ref P, Distance);
            PointF M = new PointF(P.X - Pt.X, P.Y - Pt.Y);
            if (Math.Round(M.X, RoundNumber) != 0d | Math.Round(M.Y, RoundNumber) != 0d) { ObjectA.X += M.X; ObjectA.Y += M.Y; return true; }
            return false;
        }

        /// <summary>
        /// Here the edge belongs to ObjectA, so the offset is reversed: ObjectA moves by the corner
        /// minus the snapped point, which brings its edge onto the corner.
        /// </summary>
        public bool GlueVectorOnPoint(Vector2D Vector, PointF Pt, float Distance)
        {
            PointF P = new PointF(Pt.X, Pt.Y);
            Vector.NearPoint(ref P, Distance);
            PointF M = new PointF(Pt.X - P.X, Pt.Y - P.Y);
            if (Math.Round(M.X, RoundNumber) != 0d | Math.Round(M.Y, RoundNumber) != 0d) { ObjectA.X += M.X; ObjectA.Y += M.Y; return true; }
            return false;
        }

        public bool GlueTo(Object2D ObjectB, float Distance)
        {
            GenericCollection<PointF> L1 = GetAbsolutePointList(ObjectA);
            GenericCollection<Vector2D> L2 = GetAbsoluteVectorList(ObjectB);
            foreach (PointF L1Item in L1)
            {
                foreach (Vector2D L2Item in L2)
                {
                    if (GluePointOnVector(L1Item, L2Item, Distance)) return true;
                }
            }
            L1 = GetAbsolutePointList(ObjectB);
            L2 = GetAbsoluteVectorList(ObjectA);
            foreach (Vector2D VectorItem in L2)
            {
                foreach (PointF PointItem in L1)
                {
                    if (GlueVectorOnPoint(VectorItem, PointItem, Distance)) return true;
                }
            }
            return false;
        }
    }
}
