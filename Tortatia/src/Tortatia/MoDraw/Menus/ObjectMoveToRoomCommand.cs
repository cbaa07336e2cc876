/*
 * Moves the selected object from the project's current room to a room chosen in a
 * RoomSelectionForm. The move goes through MoveObjectRoomUndoAction.Do.
 */
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.Core;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class ObjectMoveToRoomCommand : Utils.UI.MenuCommand
{
    public ObjectMoveToRoomCommand()
    {
        SetTitle(Globalization.GetText("Move to Room ..."));

        SetEnabled(MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        var draw2D = MoDrawMain.Instance.GetSelectedObject();
        if (draw2D is null) return;

        // The current room is captured before the dialog opens, so the source is the room active
        // when the command started.
        var currentRoom = MoDrawMain.Instance.Project.CurrentRoom;
        var rooms = MoDrawMain.Instance.Project.Rooms;
        var roomForm = new RoomSelectionForm();
        roomForm.Initialize(rooms);
        if (roomForm.ShowDialog() == DialogResult.OK)
        {
            var selectedRoom = roomForm.GetSelectedRoom();
            // The move runs only on OK, and this method requests no redraw afterwards.
            MoveObjectRoomUndoAction.Do(draw2D, currentRoom, selectedRoom);
        }
    }
}
