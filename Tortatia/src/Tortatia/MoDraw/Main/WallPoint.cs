/*
 * Moves one end of a wall and carries a set of other wall ends along by the same offset,
 * recursively through each sub point's own SubPoints.
 */
using System.Drawing;
using Foundation.Canvas;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class WallPoint
    {
        public enum PointEnum
        {
            PositionA,
            PositionB,
        }

        public PointEnum PointType;
        public Wall Wall;
        public GenericCollection<WallPoint> SubPoints = new GenericCollection<WallPoint>();

        public WallPoint(Wall Wall, PointEnum PointType)
        {
            this.Wall = Wall;
            this.PointType = PointType;
        }

        /// <summary>
        /// The offset is taken from the requested point before the wall changes, so sub points
        /// follow the requested move, not the snapped one. For example, moving end A from (0, 0) to
        /// (10, 5) gives offset (10, 5), and a sub point on a B end at (100, 0) is sent to (110,
        /// 5).
        /// </summary>
        public void Move(float X, float Y)
        {
            PointF Offset = PointF.Empty;

            switch (this.PointType)
            {
                case PointEnum.PositionA:
                    Offset = new PointF(X - this.Wall.X, Y - this.Wall.Y);
                    this.Wall.Operations.SetPointA(X, Y);
                    break;
                case PointEnum.PositionB:
                    Offset = new PointF(X - this.Wall.X2, Y - this.Wall.Y2);
                    this.Wall.Operations.SetPointB(X, Y);
                    break;
                default:
                    break;
            }

            foreach (WallPoint WallPoint in this.SubPoints)
            {
                switch (WallPoint.PointType)
                {
                    case PointEnum.PositionA:
                        WallPoint.Move(WallPoint.Wall.X + Offset.X, WallPoint.Wall.Y + Offset.Y);
                        break;
                    case PointEnum.PositionB:
                        WallPoint.Move(WallPoint.Wall.X2 + Offset.X, WallPoint.Wall.Y2 + Offset.Y);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
