/*
 * Opens the carriage properties of the current GenericSystem as an undoable edit and then redraws
 * the canvas. The command is enabled whenever a system is selected; unlike the other carriage
 * edits, it does not check edit rights.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Menus;

public class ObjectCarriagePropertiesCommand : Utils.UI.MenuCommand
{
    public ObjectCarriagePropertiesCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.Carriage.Properties"));
        SetEnabled(CheckEnabled);
    }

    protected override void OnAction()
    {
        var systemRef = Main.MoDrawMain.Instance.GetSelectedSystem();
        var system = Main.MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
        if (system is null) return;
        
        // The method group is passed rather than called, so the dialog opens only if Do invokes
        // it, and its bool result goes to Do.
        EditObjectUndoAction.Do(systemRef, system.ShowCarriageProperties);
        CanvasEnvironment.Redraw();
    }

    private static bool CheckEnabled() => Main.MoDrawMain.Instance.GetSelectedSystem() != null;
}
