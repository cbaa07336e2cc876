/*
 * Edits shelves in a 2D elevation view. A press selects a shelf in the current group shelf, and
 * with Alt held plus edit rights it also starts a vertical drag. The drag opens a group-shelf undo
 * action at the press, moves the shelf and reconfigures the section's shelves on each mouse move,
 * and hands the action to the undo/redo service on release. The group shelf is fetched from the
 * view model on each access rather than stored.
 */
using System.Windows.Forms;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class ShelfEditorTool2D : Tool2D
    {
        private readonly IElevationViewModel ElevationViewModel;
        private GroupShelfUndoAction UndoAction;
        /// <summary>
        /// Offset between the press Y and the shelf position, so the shelf keeps its grab point:
        /// pressing at y 210 on a shelf at 200 gives 10, and a move to y 250 places it at 240.
        /// </summary>
        private float DeltaY;
        private bool IsMoving;

        /// <summary>
        /// True only during an Alt drag, not when a shelf is merely selected; ShelfSelected covers
        /// that.
        /// </summary>
        public bool Selected => IsMoving;

        public bool ShelfSelected => CurrentGroupShelf?.SelectedShelf != null;

        public ShelfEditorTool2D(IElevationViewModel elevationViewModel)
        {
            ElevationViewModel = elevationViewModel;
        }

        private Object2D CurrentObject2D => ElevationViewModel.GetSystemRef();

        private GroupShelf CurrentGroupShelf => ElevationViewModel.GetCurrentGroupShelf();

        public void Delete()
        {
            var groupShelf = CurrentGroupShelf;
            if (groupShelf == null) return;
            groupShelf.DeleteShelf(groupShelf.SelectedShelf);
            MoDrawMain.Instance.Redraw();
        }

        public override void MouseDown(float x, float y, System.Windows.Forms.MouseButtons buttons)
        {
            var groupShelf = CurrentGroupShelf;
            // Stops both when there is no group shelf and when it is not modifiable.
            if (groupShelf?.IsModifiable != true) return;

            bool moving = (Control.ModifierKeys & Keys.Alt) != 0;
            bool canEdit = MoClientAccess.CanEditDocument();
            // The previous selection is cleared first, so a miss leaves nothing selected.
            groupShelf.UnSelectShelf();
            // SelectShelf runs first and selects even without Alt or edit rights; only the drag
            // needs both.
            if (groupShelf.SelectShelf(x, y) && moving && canEdit)
            {
                Start();
                DeltaY = y - groupShelf.SelectedShelf.Position;
            }

            CanvasEnvironment.Redraw(false);
        }

        public override void MouseMove(float x, float y, System.Windows.Forms.MouseButtons buttons)
        {
            if (IsMoving == false) return;

            // The section to move within comes from the generic system; without one the move is
            // skipped.
            var genSys = SystemRef.GetCoreSystem<GenericSystem>(ElevationViewModel.GetSystemRef());
            if (genSys == null) return;

            var section = genSys.GetElevationUtility().GetCurrentSection();
            var gs = CurrentGroupShelf;
            gs.MoveShelf(section, y - DeltaY);
            gs.ConfigureShelfs(section);
            CanvasEnvironment.Redraw(false);
        }

        public override void MouseUp(float x, float y, System.Windows.Forms.MouseButtons buttons)
        {
            // End runs on every release, including when no drag was started.
            End();
        }

        private void Start()
        {
            UndoAction = new GroupShelfUndoAction(CurrentGroupShelf, AlwaysTrue, AfterAction);
            IsMoving = true;
        }

        /// <summary>
        /// Predicate given to the undo action, so the drag is always recorded.
        /// </summary>
        private bool AlwaysTrue()
        {
            return true;
        }

        private void AfterAction()
        {
            CanvasEnvironment.Redraw(false);
            CanvasEnvironment.Redraw(false);
        }

        private void End()
        {
            // Registered only at release, with the shelf already at its final position.
            UndoRedoService.Instance.DoAction(UndoAction);
            UndoAction = null;
            IsMoving = false;
        }
    }
}
