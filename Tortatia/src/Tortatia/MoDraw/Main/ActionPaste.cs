/*
 * Undoable paste of one object. The room is captured at construction, so DoAction and Undo act on
 * the room that was current then, even after the user switches rooms.
 */
using System.Collections.Generic;

using Foundation.Canvas;

using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class ActionPaste : UndoAction
    {
        private readonly Room Room;
        private readonly Object2D Item;

        public ActionPaste(Object2D item)
        {
            Room = MoDrawMain.Instance.Project.CurrentRoom;
            Item = item;
        }

        public override bool DoAction()
        {
            Room.Add(Item);
            MoDrawMain.Instance.Redraw();
            return true;
        }

        public override void Undo()
        {
            Room.Remove(Item);
            MoDrawMain.Instance.Redraw();
        }
    }
}
