/*
 * Undo entry for switching which system and elevation context the elevation view shows. The
 * constructor records the selection before the switch, and DoAction records it after and always
 * returns true. Undo and Redo reselect the stored pair through the view model and redraw its
 * viewer.
 */
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class ElevationViewChangeUndoAction : UndoAction
    {
        private readonly IElevationViewModel ViewModel;

        private readonly State Before = new State();
        private readonly State After = new State();

        public ElevationViewChangeUndoAction(IElevationViewModel viewModel)
        {
            ViewModel = viewModel;
            // The action must be built before the selection changes, because this captures the
            // current pair as the before state.
            SaveState(Before);
        }

        private void LoadState(State state)
        {
            ViewModel.SelectCurrent(state.CurrentSystemRef, state.CurrentElevationContext);
        }

        private void SaveState(State state)
        {
            state.CurrentSystemRef = ViewModel.CurrentSystemRef;
            state.CurrentElevationContext = ViewModel.CurrentElevationContext;
        }

        private bool HasChanges()
        {
            return true;
        }

        public override bool DoAction()
        {
            SaveState(After);

            PostAction();

            return HasChanges();
        }

        /// <summary>
        /// False because only the displayed system and context change, not the project contents.
        /// </summary>
        public override bool ChangesDocument => false;

        public override void Redo()
        {
            LoadState(After);
            PostAction();
        }

        public override void Undo()
        {
            LoadState(Before);
            PostAction();
        }

        private void PostAction()
        {
            ViewModel?.Viewer?.Redraw();
        }

        class State
        {
            public SystemRef CurrentSystemRef;
            public ElevationContext CurrentElevationContext;
        }
    }
}
