/*
 * Switches the canvas viewer to the horizontal dimension tool and redraws. The command's own rule
 * checks only edit rights, not the current view.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Menus;

public class ObjectNewHorzDimensionCommand : Utils.UI.MenuCommand
{
    public ObjectNewHorzDimensionCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.New.DimensionHorz"));
        SetIcon(MoDrawResources.HorzDimension);
        SetToolTip(Globalization.GetText("MoDrawForm.Object.New.DimensionHorz.ToolTip"));
        SetEnabled(MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        CanvasEnvironment.Canvas.Viewer.SetAddHorizontalDimensionTool();
        
        Main.MoDrawMain.Instance.Redraw();
    }
}
