using System;
using System.Collections.Generic;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    /// <remarks>
    /// On/off placement snapshot undo: undo/redo toggles between the captured
    /// before/after placement-list images.
    /// </remarks>
    public class SlatWallUndoAction : UndoAction
    {
        private readonly FrontRearPanel Panel;
        private readonly Func<bool> Predicate;
        public Action AfterAction { get; }

        private readonly List<SlatWallAccessoryPlacement> Before = new List<SlatWallAccessoryPlacement>();
        private readonly List<SlatWallAccessoryPlacement> After = new List<SlatWallAccessoryPlacement>();

        public SlatWallUndoAction(FrontRearPanel panel, Func<bool> predicate, Action afterAction)
        {
            Panel = panel;
            Predicate = predicate;
            AfterAction = afterAction;
            // The before image is taken in the constructor, so construction must come before the
            // mutation. Do relies on the service running the predicate, and with it the mutation,
            // after that.
            SaveState(Before);
        }

        /// <summary>
        /// Wraps an in-place slat-wall mutation in a before/after snapshot. Snapshot only
        /// mutations of this panel's placement list — a different panel has its own undo
        /// action (its own <see cref="FrontRearPanel.SlatWallAccessories"/> list).
        /// </summary>
        public static void Do(FrontRearPanel panel, Func<bool> predicate)
        {
            Do(panel, predicate, () => CanvasEnvironment.Redraw(false));
        }

        /// <summary>
        /// Wraps an in-place slat-wall mutation in a before/after snapshot. Snapshot only
        /// mutations of this panel's placement list — a different panel has its own undo
        /// action (its own <see cref="FrontRearPanel.SlatWallAccessories"/> list). The caller
        /// supplies the refresh.
        /// </summary>
        public static void Do(FrontRearPanel panel, Func<bool> predicate, Action afterAction)
        {
            UndoRedoService.Instance.DoAction(new SlatWallUndoAction(panel, predicate, afterAction));
        }

        public override bool DoAction()
        {
            // When the predicate declines, no after image is taken and false is returned to the
            // undo service.
            if (Predicate == null || !Predicate()) return false;

            // The after image is captured only once the predicate, which carries the mutation in
            // Do, has run.
            SaveState(After);
            AfterAction?.Invoke();
            return true;
        }

        public override void Redo()
        {
            LoadState(After);
            AfterAction?.Invoke();
        }

        public override void Undo()
        {
            LoadState(Before);
            AfterAction?.Invoke();
        }

        /// <remarks>
        /// Copies every placement in order.
        /// </remarks>
        private void SaveState(List<SlatWallAccessoryPlacement> state)
        {
            // The list is cleared first so a repeated save replaces the image instead of appending
            // to it.
            state.Clear();
            foreach (var src in Panel.SlatWallAccessories)
            {
                var copy = new SlatWallAccessoryPlacement();
                // Copies are stored because the live placements are mutated in place later.
                copy.Copy(src);
                state.Add(copy);
            }
        }

        /// <remarks>
        /// Replaces the panel's placements with fresh copies of <paramref name="state"/>
        /// (the snapshot stays reusable). The tool's selection is cleared first, since it may
        /// point at a placement this load is about to replace.
        /// </remarks>
        private void LoadState(List<SlatWallAccessoryPlacement> state)
        {
            // The selection is cleared before the list is rebuilt. Otherwise it would keep
            // pointing at a placement that has been removed.
            SlatWallEditor.Instance.UnSelect();
            Panel.SlatWallAccessories.Clear();
            foreach (var src in state)
            {
                var copy = new SlatWallAccessoryPlacement();
                copy.Copy(src);
                Panel.SlatWallAccessories.Add(copy);
            }
        }
    }
}
