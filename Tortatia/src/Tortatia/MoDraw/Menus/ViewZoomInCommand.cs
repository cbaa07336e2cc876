/*
 * Zooms the canvas in one step through Canvas.ZoomIn. The title and tooltip come from localized
 * keys, and this command does not request a redraw itself.
 */
using Utils.UI;
using Globalization = Foundation.Globalization;
using CanvasEnvironment = Foundation.Canvas.CanvasEnvironment;

namespace Tortatia.MoDraw.Menus
{
    public class ViewZoomInCommand : MenuCommand
    {
        public ViewZoomInCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.Zoom.In"));
            SetIcon(MoDrawResources.magnifier_zoom_in);
            SetToolTip(Globalization.GetText("MoDrawForm.View.Zoom.In.ToolTip"));
        }

        protected override void OnAction()
        {
            CanvasEnvironment.Canvas.ZoomIn();
        }
    }
}
