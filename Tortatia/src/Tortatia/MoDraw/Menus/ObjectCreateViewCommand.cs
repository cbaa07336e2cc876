/*
 * Creates a ViewObject2D bound to the current CoreSystem and shows its properties dialog. The view
 * is added only on OK, but the canvas is redrawn either way.
 */
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Menus;

public class ObjectCreateViewCommand : Utils.UI.MenuCommand
{
    public ObjectCreateViewCommand()
    {
        SetTitle(Globalization.GetText("Create View ..."));
        SetEnabled(MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        var system = MoDrawMain.Instance.GetCoreSystem<CoreSystem>();
        // Without a core system, the command returns before building a view and no redraw happens.
        if (system is null) return;

        var view = new ViewObject2D(system);
        if (view.ShowProperties() == DialogResult.OK)
        {
            MoDrawMain.Instance.AddObject(view);
        }
        
        CanvasEnvironment.Redraw();
    }
}
