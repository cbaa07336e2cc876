/*
 * Toggles the project's grid display and mirrors the new value in the check mark, then redraws the
 * canvas and refreshes the status bar.
 */
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class ViewGridCommand : MenuCommand
    {
        public ViewGridCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.Grid"));
        }

        protected override void OnAction()
        {
	        Main.MoDrawMain.Instance.Project.ShowGrid = !Main.MoDrawMain.Instance.Project.ShowGrid;
            Checked = Main.MoDrawMain.Instance.Project.ShowGrid;
            Main.MoDrawMain.Instance.Redraw();
	        Main.MoDrawMain.Instance.UpdateStatusBar();
        }
    }
}
