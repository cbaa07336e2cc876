/*
 * Redo menu item that replays the last undone action through the shared undo/redo service, enabled
 * only when the document is editable and the service has something to redo.
 */
using static Foundation.Globalization;
using Foundation.Windows;
using Tortatia.MoClient;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class EditRedoCommand : MenuCommand
{
    public EditRedoCommand()
    {
        SetTitle(GetText("MoDrawForm.Edit.Redo"));
        SetIcon(MoDrawResources.Icons_16x16_RedoIcon);
        SetToolTip(GetText("MoDrawForm.Edit.Redo.ToolTip"));
        SetEnabled(() =>
        {
            return MoClientAccess.CanEditDocument() && CheckEnabled();
        });
    }

    protected override void OnAction()
    {
        Utils.Core.UndoRedoService.Instance.Redo();
    }

    private static bool CheckEnabled()
    {
        // Reads as disabled when the service instance is null.
        return Utils.Core.UndoRedoService.Instance?.CanRedo() ?? false;
    }
}
