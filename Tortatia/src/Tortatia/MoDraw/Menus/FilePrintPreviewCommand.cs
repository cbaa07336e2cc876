/*
 * Print preview entry with icon and tooltip. Choosing it calls Preview on the printer, reached
 * through the same Output.Printer path as the print entry.
 */
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FilePrintPreviewCommand : MenuCommand
    {
        public FilePrintPreviewCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.PrintPreview"));
            SetIcon(MoDrawResources.Icons_16x16_PreView);
            SetToolTip(Foundation.Globalization.GetText("MoDrawForm.File.PrintPreview.ToolTip"));
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.Output.Printer.Preview();
        }
    }
}
