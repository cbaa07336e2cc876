/*
 * Undo menu item that reverts the last action through the shared undo/redo service, enabled only
 * when the document is editable and the service has something to undo.
 */
using static Foundation.Globalization;
using Foundation.Windows;
using Tortatia.MoClient;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class EditUndoCommand : MenuCommand
{
    public EditUndoCommand()
    {
        SetTitle(GetText("MoDrawForm.Edit.Undo"));
        SetIcon(MoDrawResources.Icons_16x16_UndoIcon);
        SetToolTip(GetText("MoDrawForm.Edit.Undo.ToolTip"));
        SetEnabled(() =>
        {
            return MoClientAccess.CanEditDocument() && CheckEnabled();
        });
    }

    protected override void OnAction()
    {
        Utils.Core.UndoRedoService.Instance.Undo();
    }

    private static bool CheckEnabled()
    {
        // Reads as disabled when the service instance is null.
        return Utils.Core.UndoRedoService.Instance?.CanUndo() ?? false;
    }
}
