using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    /// <summary>
    /// Replaces the current room's contents with a block loaded from a DXF file.
    /// </summary>
    public class FileImportDXFCommand : MenuCommand
    {
        public FileImportDXFCommand()
        {
            SetTitle(Foundation.Globalization.GetText("Import DXF ..."));
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            System.Windows.Forms.OpenFileDialog optionDialog = new System.Windows.Forms.OpenFileDialog()
            {
                Title = "Open DXF",
                InitialDirectory = "",
                FileName = "*.dxf",
                Filter = "DXF File (*.dxf)|*.dxf"
            };

            if (optionDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            DXFImporter importer = new DXFImporter();

            // The file is loaded before the room is cleared, so a load that fails leaves the room as it was.
            var loadedBlock = importer.Load(optionDialog.FileName);

            MoDrawMain.Instance.Project.CurrentRoom.ClearRoom();

            MoDrawMain.Instance.Project.CurrentRoom.ExtraBlock = loadedBlock;

            MoDrawMain.Instance.Redraw();
            // The first redraw lets the zoom fit see the new content; the second shows the zoomed
            // view.
            MoDrawMain.Instance.ZoomFitAll();
            MoDrawMain.Instance.Redraw();
        }
    }
}
