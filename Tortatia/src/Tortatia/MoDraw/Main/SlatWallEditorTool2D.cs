/*
 * Handles mouse input for slat-wall accessories on the front and rear panels of the current
 * elevation section. A press first hit-tests existing accessories on all panels, selecting the
 * first hit and starting a drag if Alt is held. Only if nothing is hit does it look for a slot,
 * where it places the armed accessory or selects what occupies that slot; a miss everywhere clears
 * the selection. A drag snaps the accessory to anchors on its starting panel and becomes one undo
 * action on release. Selection and the armed accessory live in the SlatWallEditor singleton.
 */
using System.Linq;
using System.Windows.Forms;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    /// <remarks>
    /// Thin canvas-event handler for the slat-wall editor, mirroring
    /// <see cref="ShelfEditorTool2D"/>: it resolves the clicked panel/slot and
    /// delegates to <see cref="SlatWallEditor"/> (create / select) and
    /// <see cref="SlatWallCommand"/> (the undoable mutations).
    /// </remarks>
    public class SlatWallEditorTool2D : Tool2D
    {
        private readonly IElevationViewModel ElevationViewModel;
        private SlatWallUndoAction UndoAction;
        /// <summary>
        /// Panel the drag started on; moves stay on it even when the pointer is over another panel.
        /// </summary>
        private FrontRearPanel MovingPanel;
        private bool IsMoving;

        private static SlatWallEditor Editor => SlatWallEditor.Instance;

        public bool Selected => IsMoving;

        public bool HasSelection => Editor.HasSelection;

        public SlatWallEditorTool2D(IElevationViewModel elevationViewModel)
        {
            ElevationViewModel = elevationViewModel;
        }

        public void Delete()
        {
            if (Editor.HasSelection == false) return;
            if (MoClientAccess.CanEditDocument() == false) return;

            // Captured into locals before the lambda, which removes and forgets this exact
            // placement.
            var panel = Editor.SelectedPanel;
            var chosen = Editor.Selected;
            // Do snapshots the panel's placements before and after the lambda, so one undo
            // restores the removed accessory.
            SlatWallUndoAction.Do(panel, () =>
            {
                SlatWallCommand.Remove(panel.SlatWallAccessories, chosen);
                Editor.Forget(chosen);
                return true;
            });
            MoDrawMain.Instance.Redraw();
        }

        public override void MouseDown(float x, float y, MouseButtons buttons)
        {
            if (MoClientAccess.CanEditDocument() == false) return;

            bool moving = (Control.ModifierKeys & Keys.Alt) != 0;
            // Materialised once, so both passes below walk the same panel list.
            var panels = GetPanels();

            // Accessories take priority over slots: an accessory under the pointer is selected
            // even if a slot is also there.
            foreach (var panel in panels)
            {
                var accessory = SlatWallCommand.FindAccessory(panel, x, y);
                if (accessory != null)
                {
                    Editor.Select(panel, accessory);
                    if (moving) Start(panel); // Alt = drag to a new slot, else stays a click/selection
                    CanvasEnvironment.Redraw(false);
                    return;
                }
            }

            foreach (var panel in panels)
            {
                var slot = SlatWallCommand.FindSlot(panel, x, y);
                if (slot == null) continue;

                Add(panel, slot);
                CanvasEnvironment.Redraw(false);
                return;
            }

            // Reached only when no panel had an accessory or slot at the pointer.
            Editor.UnSelect();
            CanvasEnvironment.Redraw(false);
        }

        public override void MouseMove(float x, float y, MouseButtons buttons)
        {
            if (IsMoving == false || MovingPanel == null || Editor.HasSelection == false) return;

            var clicked = SlatWallCommand.FindSlot(MovingPanel, x, y);
            // The anchor comes from a fresh slat panel, the accessory and the slot under the
            // pointer; a null anchor leaves the accessory where it was.
            var anchor = SlatWallCommand.GetAnchor(MovingPanel.CreateSlatPanel(), Editor.Selected.GetAccessory(), clicked);
            if (anchor == null) return;

            // Mutates the list directly on every move; all these steps undo together through the
            // action opened in Start.
            SlatWallCommand.Move(MovingPanel.SlatWallAccessories, Editor.Selected, anchor);
            CanvasEnvironment.Redraw(false);
        }

        public override void MouseUp(float x, float y, MouseButtons buttons)
        {
            End();
        }

        /// <remarks>
        /// Hover is purely presentational — it never mutates the document. The host switches
        /// to a pick cursor while an accessory is armed over a reachable slot.
        /// </remarks>
        public void Hover(float x, float y)
        {
            // Both stay null when nothing is armed, a drag is running or editing is denied, which
            // resets the cursor and clears the hover.
            SlatWallSlotRef anchor = null;
            FrontRearPanel panel = null;
            if (Editor.Armed != null && IsMoving == false && MoClientAccess.CanEditDocument())
            {
                // The first panel that yields a valid anchor wins.
                foreach (var candidate in GetPanels())
                {
                    anchor = SlatWallCommand.GetAnchor(candidate.CreateSlatPanel(), Editor.Armed, SlatWallCommand.FindSlot(candidate, x, y));
                    if (anchor != null)
                    {
                        panel = candidate;
                        break;
                    }
                }
            }
            if (Viewer?.Canvas != null) Viewer.Canvas.Cursor = anchor != null ? Cursors.Hand : Cursors.Arrow;

            // Redraws only when Editor.Hover reports a change, not on every mouse move.
            if (Editor.Hover(panel, anchor)) CanvasEnvironment.Redraw(false);
        }

        /// <remarks>
        /// The clicked slot is resolved to an anchor for the armed accessory, and the placement
        /// is wrapped in an undoable action — matching every other mutation this tool performs
        /// (move, delete).
        /// </remarks>
        private void Add(FrontRearPanel panel, SlatWallSlotRef slot)
        {
            var accessory = Editor.Armed;
            // With nothing armed, clicking a slot only selects what occupies it.
            if (accessory == null)
            {
                Editor.Select(panel, SlatWallCommand.Find(panel.SlatWallAccessories, slot));
                return;
            }

            var anchor = SlatWallCommand.GetAnchor(panel.CreateSlatPanel(), accessory, slot);
            if (anchor == null) return;

            SlatWallUndoAction.Do(panel, () =>
            {
                SlatWallAccessoryPlacement placement = SlatWallCommand.Add(panel.SlatWallAccessories, accessory, anchor);
                Editor.Select(panel, placement);
                return true;
            });
            ElevationViewModel.ArmedSlatWallAccessory = null; // place once, returning the cursor to plain editing
            if (Viewer?.Canvas != null) Viewer.Canvas.Cursor = Cursors.Arrow;
        }

        /// <remarks>Every slat wall of the current section, front and rear.</remarks>
        private System.Collections.Generic.IEnumerable<FrontRearPanel> GetPanels()
        {
            var genSys = SystemRef.GetCoreSystem<GenericSystem>(ElevationViewModel.GetSystemRef());
            var section = genSys?.GetElevationUtility().GetCurrentSection();
            // A missing generic system gives a null section, which is passed on to GetPanels as
            // is.
            return SlatWallCommand.GetPanels(section).ToList();
        }

        private void Start(FrontRearPanel panel)
        {
            MovingPanel = panel;
            // The undo action's constructor snapshots the placements now, before any move changes
            // them.
            UndoAction = new SlatWallUndoAction(panel, AlwaysTrue, AfterAction);
            IsMoving = true;
        }

        private static bool AlwaysTrue() => true;

        private static void AfterAction()
        {
            CanvasEnvironment.Redraw(false);
        }

        private void End()
        {
            // Guarded so a release after a plain click registers no action.
            if (IsMoving == false) return;
            UndoRedoService.Instance.DoAction(UndoAction);
            UndoAction = null;
            MovingPanel = null;
            IsMoving = false;
        }
    }
}
