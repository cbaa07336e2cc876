/*
 * Zooms the canvas out one step through Canvas.ZoomOut. The title and tooltip come from localized
 * keys, and this command does not request a redraw itself.
 */
using Utils.UI;
using Globalization = Foundation.Globalization;
using CanvasEnvironment = Foundation.Canvas.CanvasEnvironment;

namespace Tortatia.MoDraw.Menus
{
    public class ViewZoomOutCommand : MenuCommand
    {
        public ViewZoomOutCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.Zoom.Out"));
            SetIcon(MoDrawResources.magnifier_zoom_out);
            SetToolTip(Globalization.GetText("MoDrawForm.View.Zoom.Out.ToolTip"));
        }

        protected override void OnAction()
        {
            CanvasEnvironment.Canvas.ZoomOut();
        }
    }
}
