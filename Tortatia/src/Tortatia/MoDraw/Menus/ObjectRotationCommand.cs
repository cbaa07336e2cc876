/*
 * Builds the rotation submenu and holds the shared rotation helpers its children call. Rotate sets
 * an absolute angle and RotateDelta applies a relative step; both go through UndoRedoService with
 * an UndoActionRotation and then redraw the canvas. RotateNeg and RotatePos are fixed steps of +10
 * and -10. The submenu is enabled only when editing is allowed and the selected object is not a
 * Room.
 */
namespace Tortatia.MoDraw.Menus
{
    using Foundation.Canvas;
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using System.Linq;
    using Utils.Core;
    using Utils.UI;

    public class ObjectRotationCommand : MenuCommand
    {
        public ObjectRotationCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Rotation"));
            this.SetEnabled(() => { return MoClientAccess.CanEditDocument() && CheckEnabled(); });

            this.Append(new ObjectRotationClockwiseCommand());
            this.Append(new ObjectRotationCounterClockwiseCommand());
            this.Append(new BarBreakCommand());
            this.Append(new ObjectRotationValueCommand(0));
            this.Append(new ObjectRotationValueCommand(90));
            this.Append(new ObjectRotationValueCommand(180));
            this.Append(new ObjectRotationValueCommand(270));
            this.Append(new BarBreakCommand());
            this.Append(new ObjectRotationEditCommand());
        }

        public static void Rotate(float value)
        {
            Object2D obj = CanvasEnvironment.Canvas.Viewer.MainObject.GetSelectedObject();

            // With no selection, or an object whose CanMove is false, nothing is recorded or
            // redrawn.
            if (obj == null || !obj.CanMove)
            {
                return;
            }

            // The undo action gets the difference to the target: target 90 from a current 30 gives
            // 60. Angle is then assigned the target itself.
            UndoRedoService.Instance.DoAction(new UndoActionRotation(obj, value - obj.Angle));
            obj.Angle = value;
            CanvasEnvironment.Redraw(false);
        }

        public static void RotateDelta(float value)
        {
            Object2D obj = CanvasEnvironment.Canvas.Viewer.MainObject.GetSelectedObject();

            if (obj == null || !obj.CanMove)
            {
                return;
            }

            // Unlike Rotate, the angle is not assigned here; the change is carried only by the
            // undo action built with the delta.
            UndoRedoService.Instance.DoAction(new UndoActionRotation(obj, value));
            CanvasEnvironment.Redraw(false);
        }

        public static void RotateNeg()
        {
            RotateDelta(10);
        }

        public static void RotatePos()
        {
            RotateDelta(-10);
        }

        private static bool CheckEnabled()
        {
            // A null selection is not a Room, so this returns true when nothing is selected.
            return (MoDrawMain.Instance.GetSelectedObject() is Room) == false;
        }
    }
}
