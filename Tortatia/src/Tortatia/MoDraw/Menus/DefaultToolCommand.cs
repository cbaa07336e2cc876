/*
 * Menu item that returns the canvas to its default cursor tool: it clears every tool selection in
 * the main window, resets the viewer if one exists, then marks itself active.
 */
using Foundation.Canvas;
using static Foundation.Globalization;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class DefaultToolCommand : MenuCommand
{
    public static readonly DefaultToolCommand Instance = new();

    public DefaultToolCommand()
    {
        SetTitle(GetText("Default"));
        SetIcon(MoDrawResources.cursor);
        SetToolTip(GetText("MoDrawForm.Misc.Default.ToolTip"));
    }

    protected override void OnAction()
    {
        MoDrawMain.Instance.DeselectAllTools();

        // Skipped when no canvas or viewer exists yet.
        if ((CanvasEnvironment.Canvas != null) && (CanvasEnvironment.Canvas.Viewer != null))
        {
            CanvasEnvironment.Canvas.Viewer.SetDefaultTool();
        }

        this.Activate();
    }
}
