/*
 * Undoable addition of a batch of objects to the room that was current at construction. DoAction
 * adds every item and Undo removes every item, and each then redraws the canvas twice.
 */
using System.Collections.Generic;
using System.Linq;

using Foundation.Canvas;

using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class AddObjectUndoAction : UndoAction
    {
        private readonly Room Room;
        private readonly Object2D[] Items;

        public AddObjectUndoAction(IList<Object2D> items)
        {
            Room = MoDrawMain.Instance.Project.CurrentRoom;
            // Copied to an array so later changes to the caller's list do not alter what Undo
            // removes.
            Items = items.ToArray();
        }

        public override bool DoAction()
        {
            foreach (Object2D Item in Items)
                Room.Add(Item);
            CanvasEnvironment.Redraw();
            CanvasEnvironment.Redraw();
            return true;
        }

        public override void Undo()
        {
            foreach (Object2D Item in Items)
                Room.Remove(Item);
            CanvasEnvironment.Redraw();
            CanvasEnvironment.Redraw();
        }
    }
}
