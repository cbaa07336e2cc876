/*
 * Keeps undo and redo stacks of UndoAction objects behind a shared Instance. DoAction runs an
 * action and records it only if the action reports success. Undo and Redo move the top action to
 * the other stack before calling its Undo or Redo. Every stack change except Reset invokes the
 * optional Update callback.
 */
using System;
using System.Collections.Generic;

namespace Utils.Core
{
    public class UndoRedoService
    {
        public static UndoRedoService Instance = new UndoRedoService();

        protected Stack<UndoAction> RedoActions = new Stack<UndoAction>();
        protected Stack<UndoAction> UndoActions = new Stack<UndoAction>();

        public Action Update;

        public void Reset()
        {
            UndoActions.Clear();
            RedoActions.Clear();
        }
        public bool CanRedo() => RedoActions.Count != 0;
        public bool CanUndo() => UndoActions.Count != 0;
        public void DoAction(UndoAction action)
        {
            if (action == null)
            {
                return;
            }

            // A false result leaves both stacks untouched, including the redo history.
            if (action.DoAction())
            {
                PushAction(action);
            }
        }
        /// <summary>
        /// Pushing a new action that changes the document clears the redo stack.
        /// </summary>
        public void PushAction(UndoAction action)
        {
            if (action.ChangesDocument)
                RedoActions.Clear();
            UndoActions.Push(action);
            Update?.Invoke();
        }
        public void Redo()
        {
            if (!CanRedo())
            {
                return;
            }

            UndoAction action = RedoActions.Pop();
            // The action moves to the other stack before it runs, so if Redo throws, the stacks
            // already show the move.
            UndoActions.Push(action);

            action.Redo();
            Update?.Invoke();
        }
        public void Undo()
        {
            if (!CanUndo())
            {
                return;
            }

            UndoAction action = UndoActions.Pop();
            // The same order applies as in Redo: the action is pushed onto the redo stack before
            // Undo runs.
            RedoActions.Push(action);

            action.Undo();
            Update?.Invoke();
        }
    }
}
