/*
 * Builds the Edit menu with undo and redo, a separator, then copy and paste, in that display
 * order.
 */
using static Foundation.Globalization;
using System.Windows.Forms;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class EditCommand : MenuCommand
{
    public EditCommand()
    {
        SetTitle(GetText("MoDrawForm.Edit"));

        Append(new EditUndoCommand());
        Append(new EditRedoCommand());
        AppendBarBreak();
        Append(new EditCopyCommand());
        Append(new EditPasteCommand());
    }
}
