/*
 * Deletes the project's current room as an undoable step. The private constructor captures the
 * project and its current room when the action is created, so Do removes whichever room is current
 * at that moment. Undo adds that room back and makes it current again, and both paths rebuild the
 * room UI and redraw.
 */
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class RemoveRoomUndoAction : UndoAction
    {
        private readonly Project Project;
        private readonly Room Room;

        private RemoveRoomUndoAction()
        {
            Project = MoDrawMain.Instance.Project;
            Room = Project.CurrentRoom;
        }

        public static void Do()
        {
            UndoRedoService.Instance.DoAction(new RemoveRoomUndoAction());
        }

        #region UndoAction

        public override bool DoAction()
        {
            Project.Rooms.Remove(Room);
            Project.CurrentRoom = Project.Rooms.First;
            MoDrawMain.Instance.FormMain.InitializeUIRooms();
            MoDrawMain.Instance.Redraw();
            return true;
        }

        public override void Undo()
        {
            Project.Rooms.Add(Room);
            Project.CurrentRoom = Room;
            MoDrawMain.Instance.FormMain.InitializeUIRooms();
            MoDrawMain.Instance.Redraw();
        }

        #endregion UndoAction
    }
}
