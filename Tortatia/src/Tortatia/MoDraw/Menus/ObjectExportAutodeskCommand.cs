/*
 * Exports the selected system as a 3D DWG file. A save dialog opens on the desktop with a file
 * name derived from the system's full name. Factory.SaveAutodesk is then called with a callback
 * that renders the system into the drawer it supplies. The command is enabled whenever a system is
 * selected, regardless of edit rights.
 */
using System.Windows.Forms;
using Foundation;
using Foundation.Drawing3D;
using Foundation.Platform;
using Tortatia.MoDraw.Main;
using Utils.Core;

namespace Tortatia.MoDraw.Menus;

public class ObjectExportAutodeskCommand : Utils.UI.MenuCommand
{
    public ObjectExportAutodeskCommand()
    {
        SetTitle(Globalization.GetText("Export DWG 3D ..."));
        SetEnabled(CheckEnabled);
    }

    protected override void OnAction()
    {
        var system = MoDrawMain.Instance.GetSelectedSystem();
        if (system is null) return;

        var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        // The extension is appended before sanitising, so GetValidFileName receives the full name
        // followed by ".dwg".
        var defaultName = Utils.Core.FileService.GetValidFileName(system.GetFullName() + ".dwg");

        var saveFileDialog = new SaveFileDialog
                             {
                                 FileName = defaultName,
                                 Filter = @"Autodesk DWG 3D (*.dwg)|*.dwg",
                                 InitialDirectory = path
                             };

        // Cancelling the dialog ends the command without writing anything.
        if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

        // The system is not rendered here; it is drawn only if SaveAutodesk invokes this callback
        // with its drawer.
        Factory.SaveAutodesk(saveFileDialog.FileName, (IDrawer3D drawer) =>
                                                       {
                                                           system.Render(drawer);
                                                       });
    }

    private static bool CheckEnabled() => Main.MoDrawMain.Instance.GetSelectedSystem() != null;
}
