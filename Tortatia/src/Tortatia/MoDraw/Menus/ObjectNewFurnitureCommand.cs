/*
 * Creates a Furniture object and shows its properties dialog. The object is added only on OK. The
 * command is enabled only in Room view with edit rights.
 */
using Foundation;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus;

public class ObjectNewFurnitureCommand : Utils.UI.MenuCommand
{
    public ObjectNewFurnitureCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.New.Furniture"));
        SetIcon(MoDrawResources.Furniture);
        SetToolTip(Globalization.GetText("MoDrawForm.Object.New.Furniture.ToolTip"));
        SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
    }

    protected override void OnAction()
    {
        Furniture furniture = new Furniture();

        // Any result other than OK returns at once, so unlike the column command, no redraw
        // happens on cancel.
        if (furniture.ShowProperties() != System.Windows.Forms.DialogResult.OK) return;

        MoDrawMain.Instance.AddObject(furniture);

        MoDrawMain.Instance.Redraw();
    }

    private static bool CheckEnabled() => MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
}
