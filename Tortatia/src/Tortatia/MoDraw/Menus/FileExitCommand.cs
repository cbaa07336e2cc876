/*
 * Closes the main form when the exit entry is chosen. Anything that happens on close is handled by
 * the form.
 */
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FileExitCommand : MenuCommand
    {
        public FileExitCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Exit"));
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.FormMain.Close();
        }
    }
}
