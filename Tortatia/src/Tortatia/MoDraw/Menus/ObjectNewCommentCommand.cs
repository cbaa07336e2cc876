/*
 * Switches the canvas viewer to the add-comment tool and redraws. No comment object is created in
 * this command.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Menus;

public class ObjectNewCommentCommand : Utils.UI.MenuCommand
{
    public ObjectNewCommentCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.New.Comment"));
        SetIcon(MoDrawResources.Comment);
        SetToolTip(Globalization.GetText("MoDrawForm.Object.New.Comment.ToolTip"));
        SetEnabled(MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        CanvasEnvironment.Canvas.Viewer.SetAddCommentTool();
        
        Main.MoDrawMain.Instance.Redraw();
    }
}
