/*
 * Toggles canvas snapping through CanvasEnvironment.SnapActive and mirrors it in the check mark.
 * Only the status bar is refreshed; this command does not redraw the canvas.
 */
using Foundation.Canvas;
using Main = Tortatia.MoDraw.Main;
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class ViewSnapCommand : MenuCommand
    {
        public ViewSnapCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.Snap"));
        }

        protected override void OnAction()
        {
            CanvasEnvironment.SnapActive = !CanvasEnvironment.SnapActive;
            Checked = CanvasEnvironment.SnapActive;
	        Main.MoDrawMain.Instance.UpdateStatusBar();
		}
    }
}
