/*
 * Zooms the canvas viewer to fit everything, with a localized title and tooltip and an icon from
 * MoDrawResources.
 */
using Utils.UI;
using CanvasEnvironment = Foundation.Canvas.CanvasEnvironment;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class ViewZoomFitAllCommand : MenuCommand
    {
        public ViewZoomFitAllCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.Zoom.FitAll"));
            SetIcon(MoDrawResources.magnifier_zoom_fit);
            SetToolTip(Globalization.GetText("MoDrawForm.View.Zoom.FitAll.ToolTip"));
        }

        protected override void OnAction()
        {
            // ZoomFit is followed by an explicit Redraw here. The zoom-in and zoom-out commands
            // only call the canvas zoom methods.
            CanvasEnvironment.Canvas.Viewer.ZoomFit();
            CanvasEnvironment.Redraw();
        }
    }
}
