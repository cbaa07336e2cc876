/*
 * Menu command that creates a door, opens its property dialog, and adds it to the drawing only if
 * the user confirms; it is enabled only for an editable document in room view.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus;

public class ObjectNewDoorCommand : Utils.UI.MenuCommand
{
    public ObjectNewDoorCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.New.Door"));
        SetIcon(MoDrawResources.Door);
        SetToolTip(Globalization.GetText("MoDrawForm.Object.New.Door.ToolTip"));
        // CheckEnabled runs only when CanEditDocument returns true, because && short-circuits.
        SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
    }

    protected override void OnAction()
    {
        Door door = new Door();
        if (door.ShowProperties() == System.Windows.Forms.DialogResult.OK)
        {
            MoDrawMain.Instance.AddObject(door);
        }
        // Redraw runs whether or not the dialog was confirmed.
        MoDrawMain.Instance.Redraw();
    }

    /// <summary>
    /// Doors can be added only in the room view.
    /// </summary>
    private static bool CheckEnabled() => MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
}
