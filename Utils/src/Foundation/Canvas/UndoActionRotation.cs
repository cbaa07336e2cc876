/*
 * An undo step that turns a canvas object by a stored relative angle.
 */
using Utils.Core;

namespace Foundation.Canvas
{
    public class UndoActionRotation : UndoAction
    {
        private readonly float Angle;
        private readonly Object2D Object2D;

        public UndoActionRotation(Object2D Object2D, float Angle)
        {
            this.Object2D = Object2D;
            this.Angle = Angle;
        }

        public override bool DoAction()
        {
            // Each run adds the angle and returns true, even for 0: with a stored 15, an angle of
            // 30 goes to 45, and Undo brings it back to 30.
            Object2D.Angle += Angle;
            CanvasEnvironment.Redraw(true);
            return true;
        }

        public override void Undo()
        {
            Object2D.Angle -= Angle;
            CanvasEnvironment.Redraw(true);
        }
    }
}
