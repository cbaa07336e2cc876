/*
 * Pair of neighbouring rows whose length and height are the larger of the two sides, with corner
 * points taken from the left row's front-right and the right row's back-left.
 */
using MoDraw;
using System;
using System.Linq;

namespace Tortatia.Mobile
{
    public class AisleEntry
    {
        public Row Left { get; set; }
        public Row Right { get; set; }
        public double AisleWidth { get; set; }
        /// <summary>
        /// Both sides must be set. An EmptyRow is not in the system's Rows and keeps Length 0, so
        /// the carriage's length wins.
        /// </summary>
        public double Length => Math.Max(Left.Length, Right.Length);
        public double Height => Math.Max(Left.Height, Right.Height);

        public Point GetFrontLeft()
        {
            return Left.GetFrontRight();
        }
        public Point GetBackRight()
        {
            return Right.GetBackLeft();
        }
    }
}
