/*
 * Records a switch of the main form's view as an undoable step. The constructor captures the
 * current view, or takes a given previous view. DoAction runs the predicate that changes the view,
 * then captures the view after it. Undo and Redo set the form to the stored before or after view.
 * DoAction reports a change only when the predicate succeeds and the view really differs. The step
 * never counts as a document edit.
 */
using Utils.Core;
using System;

namespace Tortatia.MoDraw.Main
{
    public class ViewChangeUndoAction : UndoAction
    {
        private class State
        {
            public MoDrawViewEnum View;
        }

        readonly private Func<bool> Predicate;
        private State Before = new State();
        private State After = new State();

        public static void Do(Func<bool> predicate)
        {
            UndoRedoService.Instance.DoAction(new ViewChangeUndoAction(null, predicate));
        }

        public static void Do(MoDrawViewEnum previousView, Action predicate)
        {
            // The Action overload wraps the callback so it always reports success; a null callback
            // is skipped but still counts as success.
            var predicateFunc = new Func<bool>(() =>
            {
                predicate?.Invoke();
                return true;
            });
            UndoRedoService.Instance.DoAction(new ViewChangeUndoAction(previousView, predicateFunc));
        }

        private ViewChangeUndoAction(MoDrawViewEnum? previousView, Func<bool> predicate) : base()
        {
            Predicate = predicate;
            SaveState(Before);
            // A given previousView replaces the view just read. For example, with previousView =
            // FrontView, Undo returns to FrontView whatever the form showed at construction.
            Before.View = previousView == null ? Before.View : previousView.Value;
        }

        private void LoadState(State state)
        {
            MoDrawMain.Instance.FormMain?.SetView(state.View);
        }

        private void SaveState(State state)
        {
            // With no main form the view reads as Unknown, and LoadState does nothing.
            state.View = MoDrawMain.Instance.FormMain?.GetView() ?? MoDrawViewEnum.Unknown;
        }

        private bool HasChanges()
        {
            if (Before.View != After.View)
                return true;
            return false;
        }

        public override bool DoAction()
        {
            // A null predicate, or one returning false, ends the step. After is captured only once
            // the predicate has run.
            if (Predicate == null) return false;
            if (!Predicate()) return false;
            SaveState(After);
            return HasChanges();
        }

        public override bool ChangesDocument => false;

        public override void Redo()
        {
            LoadState(After);
        }

        public override void Undo()
        {
            LoadState(Before);
        }
    }
}
