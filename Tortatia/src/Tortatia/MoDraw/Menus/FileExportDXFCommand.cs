/*
 * Runs the DXF exporter held by the main instance's output. This entry adds only its localized
 * title.
 */
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus
{
    public class FileExportDXFCommand: Utils.UI.MenuCommand
    {
        public FileExportDXFCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Export.DXF"));
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.Output.ExportDXF.Export();
        }
    }
}
