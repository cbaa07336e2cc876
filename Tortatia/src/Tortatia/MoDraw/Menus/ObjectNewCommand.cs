/*
 * Builds the New submenu of drawing-object commands. The submenu itself is enabled only in Room
 * view with edit rights, and each child also applies its own enabled rule.
 */
using Foundation;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus;

public class ObjectNewCommand : Utils.UI.MenuCommand
{
    public ObjectNewCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.New"));

        SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        // The wall command is appended as a shared Instance, while every other child is created
        // new here.
        Append(ObjectNewWallCommand.Instance);
        Append(new ObjectNewDoorCommand());
        Append(new ObjectNewWindowCommand());
        Append(new ObjectNewColumnCommand());
        Append(new ObjectNewFurnitureCommand());
        Append(new ObjectNewHorzDimensionCommand());
        Append(new ObjectNewVertDimensionCommand());
        Append(new ObjectNewCommentCommand());
    }

    private static bool CheckEnabled()
    {
        return MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
    }
}
