/*
 * Toggles IsLocked on the selected object as an undoable edit, then redraws. With nothing
 * selected, it does nothing.
 */
using Foundation;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Menus;

public class ObjectLockUnlockCommand : Utils.UI.MenuCommand
{
    public ObjectLockUnlockCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.LockUnlock"));
        SetIcon(MoDrawResources._lock);
        SetEnabled(MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        var draw2D = Main.MoDrawMain.Instance.GetSelectedObject();
        if (draw2D is null) return;

        // Unlike enable and disable, this acts on any selected object, not only on systems.
        Main.EditObjectUndoAction.Do(draw2D, () =>
                                             {
                                                 draw2D.IsLocked = !draw2D.IsLocked;
                                                 return true;
                                             });
        Main.MoDrawMain.Instance.Redraw();
    }
}
