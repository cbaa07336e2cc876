/*
 * Creates an ImageObject2D, shows its properties dialog and adds it on OK, redrawing either way.
 * The command is enabled only in Layout view with edit rights.
 */
using Foundation;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus;

public class ObjectNewImageCommand : Utils.UI.MenuCommand
{
    public ObjectNewImageCommand()
    {
        SetTitle(Globalization.GetText("Picture ..."));
        SetToolTip(Globalization.GetText("Picture"));
        SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
    }

    protected override void OnAction()
    {
        var imageObject2D = new ImageObject2D();
        if (imageObject2D.ShowProperties() == System.Windows.Forms.DialogResult.OK)
        {
            MoDrawMain.Instance.AddObject(imageObject2D);
        }
        MoDrawMain.Instance.Redraw();
    }

    /// <summary>
    /// This is Layout view, whereas the New submenu commands require Room view.
    /// </summary>
    private static bool CheckEnabled() => MoDrawMain.Instance.GetView() == MoDrawViewEnum.Layout;
}
