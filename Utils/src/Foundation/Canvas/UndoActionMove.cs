/*
 * An undo step for moving a canvas object between two recorded move points; each operation sets
 * the point outright and redraws.
 */
using System.Drawing;
using Utils.Core;

namespace Foundation.Canvas
{
    public class UndoActionMove : UndoAction
    {
        private readonly Object2D Object2D;
        private readonly PointF Before;
        private readonly PointF After;

        public UndoActionMove(Object2D object2D, PointF before, PointF after)
        {
            Object2D = object2D;
            Before = before;
            After = after;
        }

        public override bool DoAction()
        {
            PointF Delta = new PointF(After.X - Before.X, After.Y - Before.Y);
            // When both points are equal it returns false without touching the object or
            // redrawing.
            if (Delta.X == 0 & Delta.Y == 0) return false;
            Object2D.SetMovePoint(After);
            CanvasEnvironment.Redraw(true);
            return true;
        }

        public override void Redo()
        {
            Object2D.SetMovePoint(After);
            CanvasEnvironment.Redraw(true);
        }

        /// <summary>
        /// Undo and Redo assign Before or After outright, so repeating either gives the same
        /// position.
        /// </summary>
        public override void Undo()
        {
            Object2D.SetMovePoint(Before);
            CanvasEnvironment.Redraw(true);
        }
    }
}
