/*
 * Paste clones the object held in ActionCopy.Object2D and places the clone at the mouse cursor
 * when the canvas reports one. It runs the insertion through the undo/redo service as an
 * ActionPaste, so it can be undone. Each paste makes a fresh clone, so pasting twice yields two
 * independent objects.
 */
using Foundation;
using Foundation.Canvas;
using static Foundation.Globalization;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using System.Drawing;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class EditPasteCommand : MenuCommand
{
    public EditPasteCommand()
    {
        SetTitle(GetText("MoDrawForm.Edit.Paste"));
        SetIcon(MoDrawResources.Icons_16x16_PasteIcon);
        SetToolTip(GetText("MoDrawForm.Edit.Paste.ToolTip"));
        SetShortCut(System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control);
        SetEnabled(() =>
        {
            return MoClientAccess.CanEditDocument() && CheckEnabled();
        });
    }

    protected override void OnAction()
    {
        Canvas2D canvas = CanvasEnvironment.Canvas;

        if (canvas == null)
            return;

        if (ActionCopy.Object2D == null)
            return;

        SystemRef sysRef = ActionCopy.Object2D as SystemRef;

        if (sysRef != null)
        {
            // A copied SystemRef is prepared for saving before the serializer clones it.
            sysRef.BeforeSave(true);
        }

        Object2D pasteObj = MoDrawSerializer.Instance.Clone(ActionCopy.Object2D);

        if (pasteObj == null)
            return;

        sysRef = pasteObj as SystemRef;

        // Must call AfterOpen to attach the ReferenceObject
        if (sysRef != null)
        {
            // The clone is marked as not being a reference before it is reopened and initialized.
            sysRef.IsRef = false;

            sysRef.AfterOpen();
            sysRef.Initialize();
        }

        // When no cursor position is available, the clone keeps the coordinates it was copied
        // with.
        PointF? cursor = canvas?.GetCursorPosition();

        if (cursor.HasValue)
        {
            pasteObj.X = cursor.Value.X;
            pasteObj.Y = cursor.Value.Y;
        }

        Utils.Core.UndoRedoService.Instance.DoAction(new MoDraw.Main.ActionPaste(pasteObj));
    }

    private bool CheckEnabled()
    {
        return ActionCopy.Object2D != null;
    }
}
