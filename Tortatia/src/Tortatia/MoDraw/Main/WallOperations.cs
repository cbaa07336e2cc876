/*
 * Edits the walls of the current room through one wall: finding neighbours, moving an end together
 * with the ends joined to it, resizing, and rotating dependent walls. Walls count as joined when
 * an end of one is near an end of another by GeometryService.NearPoint, and every lookup scans
 * MoDrawMain.Instance.Project.CurrentRoom.Walls, so only walls of the current room are found.
 * Moves build a WallPoint tree that shifts joined ends by one offset, and end changes end in
 * SetPointA or SetPointB, which snap through CanvasEnvironment and rewrite Width and Angle.
 */
using Foundation.Canvas;
using System.Collections.Generic;
using System.Drawing;
using Utils.Core;
using Utils.Geometry;

namespace Tortatia.MoDraw.Main
{
    public class WallOperations
    {
        private readonly Wall CurrentWall;

        public WallOperations(Wall Wall)
        {
            this.CurrentWall = Wall;
        }

        /// <summary>
        /// Collects the walls touching end B, then recurses into each of them, so the result can
        /// hold duplicates; each wall is recursed into at most once.
        /// </summary>
        public GenericCollection<Wall> GetConnectedChilds()
        {
            GenericCollection<Wall> Walls = new GenericCollection<Wall>();

            this.CollectConnectedChilds(Walls, new HashSet<Wall>());

            return Walls;
        }

        /// <summary>
        /// This wall is marked before its neighbours are visited, so a closed loop of walls stops
        /// when it comes back round.
        /// </summary>
        private void CollectConnectedChilds(GenericCollection<Wall> Walls, HashSet<Wall> Visited)
        {
            Visited.Add(this.CurrentWall);
            Walls.AddRange(this.GetConnectedBWalls());

            foreach (Wall Wall in this.GetConnectedBWalls())
            {
                if (Visited.Add(Wall))
                {
                    Wall.Operations.CollectConnectedChilds(Walls, Visited);
                }
            }
        }

        /// <summary>
        /// Returns the first wall in room order whose A end lies near this wall's B end, or null
        /// when none does.
        /// </summary>
        public Wall GetNextWall()
        {
            foreach (Wall Wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                if (GeometryService.NearPoint(new PointF(this.CurrentWall.X2, this.CurrentWall.Y2), new PointF(Wall.X, Wall.Y)))
                {
                    return Wall;
                }
            }

            return null;
        }

        /// <summary>
        /// Mirror of GetNextWall: the first wall whose B end lies near this wall's A end, or null.
        /// </summary>
        public Wall GetPrevWall()
        {
            foreach (Wall Wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                if (GeometryService.NearPoint(new PointF(this.CurrentWall.X, this.CurrentWall.Y), new PointF(Wall.X2, Wall.Y2)))
                {
                    return Wall;
                }
            }

            return null;
        }

        /// <summary>
        /// For example, Angle 0 here and 90 on NextWall give FixAngle(90), and two walls in line
        /// give FixAngle(180); a null NextWall gives 0.
        /// </summary>
        public float GetWallAngle(Wall NextWall)
        {
            if (NextWall != null)
            {
                return MathService.FixAngle(180 - (NextWall.Angle - this.CurrentWall.Angle));
            }

            return 0;
        }

        /// <summary>
        /// Moves end A to (X, Y) and drags the B end of every wall with either end near A by the
        /// same offset. With ThirdPoint the neighbour's A end moves too, so the neighbour shifts
        /// whole, and the B ends of walls near that A end follow it.
        /// </summary>
        public void MoveExA(float X, float Y, bool ThirdPoint)
        {
            WallPoint Point = new WallPoint(this.CurrentWall, WallPoint.PointEnum.PositionA);
            GenericCollection<Wall> Walls = this.GetConnectedAWalls();

            foreach (Wall Wall in Walls)
            {
                Point.SubPoints.Add(new WallPoint(Wall, WallPoint.PointEnum.PositionB));

                if (ThirdPoint)
                {
                    Point.SubPoints.Add(new WallPoint(Wall, WallPoint.PointEnum.PositionA));

                    foreach (Wall NWall in Wall.Operations.GetConnectedAWalls())
                    {
                        Point.SubPoints.Add(new WallPoint(NWall, WallPoint.PointEnum.PositionB));
                    }
                }
            }

            Point.Move(X, Y);
        }

        /// <summary>
        /// Mirror of MoveExA for end B: joined walls have their A end dragged, and with ThirdPoint
        /// also their B end and the A ends of the walls beyond it.
        /// </summary>
        public void MoveExB(float X, float Y, bool ThirdPoint)
        {
            WallPoint Point = new WallPoint(this.CurrentWall, WallPoint.PointEnum.PositionB);
            GenericCollection<Wall> Walls = this.GetConnectedBWalls();

            foreach (Wall Wall in Walls)
            {
                Point.SubPoints.Add(new WallPoint(Wall, WallPoint.PointEnum.PositionA));

                if (ThirdPoint)
                {
                    Point.SubPoints.Add(new WallPoint(Wall, WallPoint.PointEnum.PositionB));

                    foreach (Wall NWall in Wall.Operations.GetConnectedBWalls())
                    {
                        Point.SubPoints.Add(new WallPoint(NWall, WallPoint.PointEnum.PositionA));
                    }
                }
            }

            Point.Move(X, Y);
        }

        /// <summary>
        /// Rotates every wall whose parent is this wall, plus everything chained from it, about (X,
        /// Y) by Angle. Each wall is transformed once.
        /// </summary>
        public void RotateChilds(float X, float Y, float Angle)
        {
            GenericCollection<Wall> Walls = new GenericCollection<Wall>();
            HashSet<Wall> Seen = new HashSet<Wall>();
            Matrix3x3 Matrix = Matrix3x3.NewXYA(X, Y, Angle);

            foreach (Wall MainWall in this.GetConnectedPerpendicularWalls())
            {
                if (Seen.Add(MainWall))
                {
                    Walls.Add(MainWall);
                }
                foreach (Wall Wall in MainWall.Operations.GetConnectedChilds())
                {
                    if (Seen.Add(Wall))
                    {
                        Walls.Add(Wall);
                    }
                }
            }

            foreach (Wall Wall in Walls)
            {
                // Both new ends are computed from the wall's unchanged positions before either
                // setter runs, taken relative to (X, Y) before going through the matrix.
                PointF NewPositionA = Matrix.Transform(new PointF(Wall.X - X, Wall.Y - Y));
                PointF NewPositionB = Matrix.Transform(new PointF(Wall.X2 - X, Wall.Y2 - Y));

                // SetPointA goes first because it keeps the current B end fixed; SetPointB then
                // places B, and both results are snapped.
                Wall.Operations.SetPointA(NewPositionA.X, NewPositionA.Y);
                Wall.Operations.SetPointB(NewPositionB.X, NewPositionB.Y);
            }
        }

        /// <summary>
        /// Sets the wall's length to Dimension along its current Angle. With MoveEndPoint, A stays
        /// and B goes to A plus Dimension along the wall; otherwise B stays and A moves forward by
        /// Width minus Dimension, so Width 100 and Dimension 80 move A 20 units along the wall.
        /// Snapping can leave the length slightly off Dimension.
        /// </summary>
        public void SetDimension(float Dimension, bool MoveEndPoint, bool ThirdPoint)
        {
            Matrix3x3 Matrix = new Matrix3x3();
            Matrix.Rotate(this.CurrentWall.Angle);

            if (MoveEndPoint)
            {
                PointF Point = Matrix.Transform(new PointF(Dimension, 0));
                this.MoveExB(this.CurrentWall.X + Point.X, this.CurrentWall.Y + Point.Y, ThirdPoint);
            }
            else
            {
                PointF Point = Matrix.Transform(new PointF(this.CurrentWall.Width - Dimension, 0));
                this.MoveExA(this.CurrentWall.X + Point.X, this.CurrentWall.Y + Point.Y, ThirdPoint);
            }
        }

        /// <summary>
        /// Unlike SetPointB, no snapping happens. For A at (0, 0) and a point (30, 40), Width
        /// becomes 50 and Angle becomes MathService.Atan2(40, 30).
        /// </summary>
        public void SetPoint(float X, float Y)
        {
            PointF EndPoint = new PointF(X, Y);

            this.CurrentWall.Width = MathService.GetDistance(new PointF(this.CurrentWall.X, this.CurrentWall.Y), new PointF(EndPoint.X, EndPoint.Y));
            this.CurrentWall.Angle = MathService.Atan2(EndPoint.Y - this.CurrentWall.Y, EndPoint.X - this.CurrentWall.X);
        }

        public void SetPointA(float X, float Y)
        {
            // End B is read before X and Y change so it stays put; Width and Angle are then
            // recomputed from the snapped A to that old B.
            PointF EndPoint = new PointF(this.CurrentWall.X2, this.CurrentWall.Y2);

            this.CurrentWall.X = CanvasEnvironment.SnapX(X);
            this.CurrentWall.Y = CanvasEnvironment.SnapY(Y);
            this.CurrentWall.Width = MathService.GetDistance(new PointF(this.CurrentWall.X, this.CurrentWall.Y), EndPoint);
            this.CurrentWall.Angle = MathService.Atan2(EndPoint.Y - this.CurrentWall.Y, EndPoint.X - this.CurrentWall.X);
        }

        public void SetPointB(float X, float Y)
        {
            PointF EndPoint = CanvasEnvironment.Snap(new PointF(X, Y));

            this.CurrentWall.Width = MathService.GetDistance(new PointF(this.CurrentWall.X, this.CurrentWall.Y), new PointF(EndPoint.X, EndPoint.Y));
            this.CurrentWall.Angle = MathService.Atan2(EndPoint.Y - this.CurrentWall.Y, EndPoint.X - this.CurrentWall.X);
        }

        private GenericCollection<Wall> GetConnectedAWalls()
        {
            return this.GetGenericConnectedWalls(this.CurrentWall.X, this.CurrentWall.Y);
        }

        private GenericCollection<Wall> GetConnectedBWalls()
        {
            return this.GetGenericConnectedWalls(this.CurrentWall.X2, this.CurrentWall.Y2);
        }

        /// <summary>
        /// Walls whose GetParentWall is this wall; the self check keeps a wall that names itself as
        /// parent out.
        /// </summary>
        private GenericCollection<Wall> GetConnectedPerpendicularWalls()
        {
            GenericCollection<Wall> Walls = new GenericCollection<Wall>();

            foreach (Wall Wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                if (Wall != this.CurrentWall && Wall.GetParentWall() == this.CurrentWall)
                {
                    Walls.Add(Wall);
                }
            }

            return Walls;
        }

        /// <summary>
        /// Every other wall with either end near (X, Y), in room order; the wall itself is excluded
        /// so an end never counts as joined to itself.
        /// </summary>
        private GenericCollection<Wall> GetGenericConnectedWalls(float X, float Y)
        {
            GenericCollection<Wall> Walls = new GenericCollection<Wall>();

            foreach (Wall Wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                if (Wall != this.CurrentWall && (GeometryService.NearPoint(new PointF(X, Y), new PointF(Wall.X, Wall.Y)) || GeometryService.NearPoint(new PointF(X, Y), new PointF(Wall.X2, Wall.Y2))))
                {
                    Walls.Add(Wall);
                }
            }

            return Walls;
        }
    }
}
