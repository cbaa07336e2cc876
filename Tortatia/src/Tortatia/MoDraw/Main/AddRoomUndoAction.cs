/*
 * Undoable creation of a room. The constructor is private, so Do is the way to build one, and it
 * passes the action to UndoRedoService. DoAction adds the room, rebinds the project, makes the new
 * room current, then redraws, zooms to fit and rebinds the canvas. Undo removes the room and
 * returns to the room that was current before.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Foundation.Canvas;

using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class AddRoomUndoAction : UndoAction
    {
        private readonly Project Project;
        private readonly Room PreviousRoom;
        private readonly Room NewRoom;

        private AddRoomUndoAction(Project project, Room room)
        {
            Project = project;
            // Captured before DoAction switches CurrentRoom, so Undo has the original room to go
            // back to.
            PreviousRoom = project.CurrentRoom;
            NewRoom = room;
        }

        public static void Do(Project project, Room room)
        {
            UndoRedoService.Instance.DoAction(new AddRoomUndoAction(project, room));
        }

        public override bool DoAction()
        {
            Project.Rooms.Add(NewRoom);
            Project.Rebind();
            Project.CurrentRoom = NewRoom; 
            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
            MoDrawMain.Instance.RebindCanvas();
            CanvasEnvironment.Redraw();
            return true;
        }

        public override void Undo()
        {
            Project.Rooms.Remove(NewRoom);
            Project.Rebind();
            Project.CurrentRoom = PreviousRoom;
            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
            MoDrawMain.Instance.RebindCanvas();
            CanvasEnvironment.Redraw();
        }
    }
}
