/*
 * Drags the object chosen by a left-button press across the canvas and records each finished
 * left-button drag as one undo action. Holding Alt switches to custom dragging, where the object
 * receives movement deltas in its own coordinates instead of being moved. The press stores the
 * starting move point, each move updates the last mouse and move points, and the release ends the
 * drag.
 */
using System.Drawing;
using System.Windows.Forms;
using Foundation.Drawing3D;

namespace Foundation.Canvas
{
    public class MoveTool2D : Tool2D
    {
        protected bool IsMoving;
        protected PointF LastMousePoint;
        protected PointF LastMovePoint;
        protected PointF InitialMovePoint;
        protected Object2D SelectedObject;
        protected bool IsCustomMoving = false;

        public override void MouseDblClick(float x, float y)
        {
            this.Viewer.MainObject.GetSelectedObject().RaiseDoubleClick(x, y);
        }

        public override void MouseDown(float x, float y, MouseButtons buttons)
        {
            IsMoving = false;
            if (this.Viewer.MainObject.HitTest(x, y, buttons))
            {
                SelectedObject = this.Viewer.MainObject.GetSelectedObject();
                this.Viewer.Canvas.UpdateForm();
                // Dragging needs the left button and a selected object that is itself hit, active,
                // visible and movable, with the canvas environment allowing moves; otherwise the
                // press only changes the selection.
                if (buttons == MouseButtons.Left &&
                    (SelectedObject.HitTest(x, y, buttons) && SelectedObject.IsActive && SelectedObject.IsVisible && SelectedObject.CanMove && CanvasEnvironment.CanMoveObject()))
                {
                    if ((Control.ModifierKeys & Keys.Alt) != 0)
                    {
                        SelectedObject.RaiseBeginCustomDrag(x, y);
                        IsCustomMoving = true;
                    }
                    LastMovePoint = SelectedObject.GetMovePoint();
                    // Kept unchanged for the whole drag so the undo action knows where the object
                    // began.
                    InitialMovePoint = SelectedObject.GetMovePoint();
                        LastMousePoint = new PointF(x, y);
                        SelectedObject.IsMoving = true;
                        IsMoving = true;
                    }
                this.Viewer.Canvas.Redraw(true);
                }
        }

        public override void MouseMove(float x, float y, MouseButtons buttons)
        {
            if (IsMoving)
            {
                if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    PointF mouseLocation = SelectedObject.GetPoint(x, y);
                    // LastMousePoint is not updated in this branch, so each delta is measured from
                    // the press or the last normal move, in the object's local coordinates.
                    PointF lastMouseLocation = SelectedObject.GetPoint(LastMousePoint.X, LastMousePoint.Y);
                    PointF delta = new PointF(mouseLocation.X - lastMouseLocation.X, mouseLocation.Y - lastMouseLocation.Y);
                    // If Alt is pressed after the drag began, custom dragging starts on the first
                    // move that sees it.
                    if (!IsCustomMoving)
                    {
                        SelectedObject.RaiseBeginCustomDrag(x, y);
                        IsCustomMoving = true;
                    }
                    SelectedObject.RaiseCustomDrag(delta.X, delta.Y, buttons);
                }
                else
                {
                    SelectedObject.Move(LastMovePoint, LastMousePoint, new PointF(x, y));
                    LastMovePoint = SelectedObject.GetMovePoint();
                    LastMousePoint = new PointF(x, y);
                }

                CanvasEnvironment.Redraw(true);
            }
        }

        public override void MouseUp(float x, float y, MouseButtons buttons)
        {
            if (IsMoving)
            {
                if (buttons == MouseButtons.Left)
                {
                    var finalPoint = SelectedObject.GetMovePoint();

                    // The object is put back at its start before the undo service receives the
                    // action, so its state matches the action's starting point.
                    SelectedObject.SetMovePoint(InitialMovePoint);
                    Utils.Core.UndoRedoService.Instance.DoAction(new UndoActionMove(SelectedObject, InitialMovePoint, finalPoint));
                    SelectedObject.IsMoving = false;
                    IsCustomMoving = false;
                }
                // For other buttons the drag ends here without an undo action.
                SelectedObject = null;
                IsMoving = false;
            }
        }
    }
}
