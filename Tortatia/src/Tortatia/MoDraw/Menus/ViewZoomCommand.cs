/*
 * Zoom submenu with no action of its own. It only groups the zoom-in, zoom-out and fit-all
 * commands, in that order.
 */
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class ViewZoomCommand : MenuCommand
    {
        public ViewZoomCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.Zoom"));
            Append(new ViewZoomInCommand());
            Append(new ViewZoomOutCommand());
            Append(new ViewZoomFitAllCommand());
        }
    }
}
