/*
 * Copy stores the currently selected object in ActionCopy.Object2D, the slot EditPasteCommand
 * reads; it keeps a reference, and the paste side makes the clone. Enabled only while something is
 * selected, with no document-edit check.
 */
using Foundation;
using Foundation.Canvas;
using static Foundation.Globalization;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class EditCopyCommand : MenuCommand
{
    public EditCopyCommand()
    {
        SetTitle(GetText("MoDrawForm.Edit.Copy"));
        SetIcon(MoDrawResources.Icons_16x16_CopyIcon);
        SetToolTip(GetText("MoDrawForm.Edit.Copy.ToolTip"));
        SetShortCut(System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control);
        SetEnabled(() =>
        {
            return CheckEnabled();
        });
    }

    protected override void OnAction()
    {
        Object2D selection = MoDrawMain.Instance.GetSelectedObject();

        if (selection == null)
            return;

        ActionCopy.Object2D = selection;
        // Refreshes the main form after the slot changes.
        MoDrawMain.Instance.FormMain.UpdateForm();
    }

    private static bool CheckEnabled()
    {
        return MoDrawMain.Instance.GetSelectedObject() != null;
    }
}
