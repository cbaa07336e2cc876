/*
 * Records a group shelf's double-face flag and shelves before and after an edit so that the edit
 * can be undone and redone. The constructor takes the "before" snapshot. DoAction runs the
 * predicate, which performs the edit and reports success, and takes the "after" snapshot only when
 * it succeeds. Undo and Redo write a snapshot back into the original shelf instances and rebuild
 * the shelf list from it, then run the after-action.
 */
using Foundation.Canvas;
using Utils.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tortatia.Products;
using Tortatia.Products.Shared;
using static Tortatia.Products.Shared.ElevationContext;

namespace Tortatia.MoDraw.Main
{
    public class GroupShelfUndoAction : UndoAction
    {
        private readonly GroupShelf GroupShelf;
        private readonly Func<bool> Predicate;
        public Action AfterAction { get; }
        private readonly State Before = new();
        private readonly State After = new();
        public GroupShelfUndoAction(GroupShelf groupShelf, Func<bool> predicate, Action afterAction)
        {
            Predicate = predicate;
            AfterAction = afterAction;
            GroupShelf = groupShelf;
            SaveState(Before);
        }
        /// <summary>
        /// Overload whose after-action redraws the canvas; it runs after a successful do and after
        /// every undo and redo.
        /// </summary>
        public static void Do(GroupShelf groupShelf, Func<bool> predicate)
        {
            Do(groupShelf, predicate, () =>
            {
                CanvasEnvironment.Redraw(false);
                CanvasEnvironment.Redraw(false);
            });
        }
        public static void Do(GroupShelf groupShelf, Func<bool> predicate, Action afterAction)
        {
            UndoRedoService.Instance.DoAction(new GroupShelfUndoAction(groupShelf, predicate, afterAction));
        }
        private void SaveState(State state)
        {
            state.IsDoubleFace = GroupShelf.IsDoubleFace;
            state.Shelfs.Clear();
            foreach (Shelf shelf in GroupShelf.Shelfs)
            {
                // Each entry pairs the live shelf with a clone holding its values at this moment,
                // so a restore can write those values back into the same instance.
                state.Shelfs.Add((shelf, shelf.Clone()));
            }
        }
        private void LoadState(State state)
        {
            GroupShelf.ChangeDoubleFace(state.IsDoubleFace);
            // The list is rebuilt only from the snapshot, so shelves added after it was taken are
            // dropped and removed ones return in their saved order.
            GroupShelf.Shelfs.Clear();
            foreach (var (Shelf, Shelf2) in state.Shelfs)
            {
                Shelf.Copy(Shelf2);
                GroupShelf.Shelfs.Add(Shelf);
            }
        }
        private bool HasChanges()
        {
            return true;
        }
        /// <summary>
        /// A null predicate, or one that returns false, gives false without capturing After or
        /// running the after-action. Otherwise the result is HasChanges, which returns true.
        /// </summary>
        public override bool DoAction()
        {
            if (Predicate is null)
            {
                return false;
            }
            if (!Predicate())
            {
                return false;
            }
            SaveState(After);
            AfterAction?.Invoke();
            return HasChanges();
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
        /// <summary>
        /// One snapshot: the double-face flag plus (live shelf, clone) pairs.
        /// </summary>
        private class State
        {
            public bool IsDoubleFace;
            public List<(Shelf Shelf, Shelf Shelf2)> Shelfs = new();
        }
    }
}
