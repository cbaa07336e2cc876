/*
 * Creates a Column, shows its properties dialog and adds it to the drawing on OK. The command is
 * enabled only in Room view with edit rights.
 */
using System.Windows.Forms;
using Foundation;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus;

public class ObjectNewColumnCommand : Utils.UI.MenuCommand
{
    public ObjectNewColumnCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.New.Column"));
        SetIcon(MoDrawResources.Column);
        SetToolTip(Globalization.GetText("MoDrawForm.Object.New.Column.ToolTip"));
        SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
    }

    protected override void OnAction()
    {
        var column = new Column();
        // On any other result the new column is never added, but the redraw below still runs.
        if (column.ShowProperties() == DialogResult.OK)
        {
            MoDrawMain.Instance.AddObject(column);
        }

        MoDrawMain.Instance.Redraw();
    }

    private static bool CheckEnabled() => MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
}
