/*
 * Toggles the Enabled flag of the selected system as an undoable edit, then redraws the canvas.
 * The menu item shows a check mark while that system is enabled. It is itself enabled only with
 * edit rights and a selected system.
 */
using Foundation;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using System;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Menus;

public class ObjectEnableDisableCommand : Utils.UI.MenuCommand
{
    public ObjectEnableDisableCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.EnableDisable"));

        SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        SetChecked(CheckChecked);
    }

    protected override void OnAction()
    {
        var selectedObject = MoDrawMain.Instance.GetSelectedSystem();
        if (selectedObject is null) return;

        EditObjectUndoAction.Do(selectedObject,
                                () =>
                                {
                                    // The lambda captures the system read before Do, so it flips
                                    // the system that was selected when the command ran.
                                    selectedObject.Enabled = !selectedObject.Enabled;
                                    return true;
                                });
        CanvasEnvironment.Redraw();
    }

    private static bool CheckChecked()
    {
        // The short-circuit && keeps Enabled from being read when no system is selected.
        return MoDrawMain.Instance.GetSelectedSystem() != null && MoDrawMain.Instance.GetSelectedSystem().Enabled;
    }

    private static bool CheckEnabled()
    {
        return MoDrawMain.Instance.GetSelectedSystem() != null;
    }
}
