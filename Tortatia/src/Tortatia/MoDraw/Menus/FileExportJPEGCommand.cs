/*
 * Runs the JPEG exporter held by the main instance's output. This entry adds only its localized
 * title.
 */
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FileExportJPEGCommand : MenuCommand
    {
        public FileExportJPEGCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Export.JPEG"));
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.Output.ExportJPEG.Export();
        }
    }
}
