/*
 * Delete command bound to the Delete key. In Elevation view it delegates to the main form's
 * elevation delete, whatever is selected. Otherwise it deletes the selected object. Only when
 * Delete returns true does it record an ActionDelete with UndoRedoService and raise SystemsChanged
 * on the project.
 */
using System.Windows.Forms;
using Foundation;
using Utils.Core;

namespace Tortatia.MoDraw.Menus;

public class ObjectDeleteCommand : Utils.UI.MenuCommand
{
    public ObjectDeleteCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.Delete"));
        SetShortCut(Keys.Delete);
        SetEnabled(MoClient.MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        // The selection is read before the view check but is used only outside the Elevation
        // branch.
        var draw2D = Main.MoDrawMain.Instance.GetSelectedObject();

        if (Main.MoDrawMain.Instance.GetView() == Main.MoDrawViewEnum.Elevation)
        {
            Main.MoDrawMain.Instance.FormMain.ElevationViewDelete();
        }
        else
        {
            if (draw2D != null)
            {
                if (draw2D.Delete())
                {
                    UndoRedoService.Instance
                                   .DoAction(new Main.ActionDelete(draw2D));
                    Main.MoDrawMain.Instance.Project.RaiseSystemsChanged();
                }

                // The redraw also runs when Delete returned false, but not in Elevation view or
                // with nothing selected.
                Main.MoDrawMain.Instance.Redraw();
            }
        }
    }
}
