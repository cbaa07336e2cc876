/*
 * Undoable addition of a system to the room that was current at construction. DoAction goes
 * through Project.AddSystem and then records the references it produced. Redo and Undo re-add or
 * remove exactly those recorded references instead of calling AddSystem again.
 */
using System.Collections.Generic;
using System.Linq;

using Foundation.Canvas;

using Utils.Core;

using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class AddSystemUndoAction : UndoAction
    {
        private readonly Room Room;
        private readonly SystemRef SystemRef;
        /// <summary>
        /// Null until DoAction has run, so Undo and Redo rely on DoAction having been called first.
        /// </summary>
        SystemRef[] Items;

        public AddSystemUndoAction(SystemRef systemRef)
        {
            Room = MoDrawMain.Instance.Project.CurrentRoom;
            SystemRef = systemRef;
        }

        public override bool DoAction()
        {
            MoDrawMain.Instance.Project.AddSystem(Room,SystemRef);
            Items = SystemRef.References(true).ToArray();
            CanvasEnvironment.Redraw();
            CanvasEnvironment.Redraw();
            return true;
        }


        public override void Redo()
        {
            foreach (SystemRef item in Items)
                Room.Add(item);
            CanvasEnvironment.Redraw();
            CanvasEnvironment.Redraw();
        }

        public override void Undo()
        {
            foreach (SystemRef item in Items)
                Room.Remove(item);
            CanvasEnvironment.Redraw();
            CanvasEnvironment.Redraw();
        }
    }
}
