/*
 * Print entry with icon and tooltip. Choosing it calls PrintOrPreview on the printer held by the
 * main instance's output.
 */
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FilePrintCommand : MenuCommand
    {
        public FilePrintCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Print"));
            SetIcon(MoDrawResources.Icons_16x16_Print);
            SetToolTip(Foundation.Globalization.GetText("MoDrawForm.File.Print.ToolTip"));
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.Output.Printer.PrintOrPreview();
        }
    }
}
