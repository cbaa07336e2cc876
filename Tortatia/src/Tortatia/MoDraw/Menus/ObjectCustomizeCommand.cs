/*
 * Opens the customize dialog for the object selected on the canvas as an undoable edit. The
 * command is visible only when MoClientAccess.IsTortatia holds and enabled only with edit rights.
 */
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus;

public class ObjectCustomizeCommand : Utils.UI.MenuCommand
{
    public ObjectCustomizeCommand()
    {
        SetTitle(Globalization.GetText("Customize ..."));
        SetIcon(MoDrawResources.Icons_16x16_PropertiesIcon);
        SetToolTip(Globalization.GetText("Customize"));

        SetVisible(MoClientAccess.IsTortatia);
        SetEnabled(MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        // The selection is read from the canvas viewer's main object, not from
        // MoDrawMain.GetSelectedObject as most sibling commands do.
        var draw2D = CanvasEnvironment.Canvas.Viewer.MainObject.GetSelectedObject();
        if (draw2D is null) return;

        // The lambda is true only when the dialog ends with OK, so Cancel hands false to Do.
        EditObjectUndoAction.Do(draw2D, () => draw2D.Customize() == DialogResult.OK);
        CanvasEnvironment.Redraw();
    }
}
