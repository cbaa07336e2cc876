/*
 * Menu command that switches the canvas viewer into the add-vertical-dimension tool and then
 * redraws the drawing.
 */
namespace Tortatia.MoDraw.Menus
{
    using Foundation.Canvas;
    using Globalization = Foundation.Globalization;
    using Main;
    using Utils.UI;

    public class ObjectNewVertDimensionCommand : MenuCommand
    {
        public ObjectNewVertDimensionCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.New.DimensionVert"));
            this.SetIcon(MoDrawResources.VertDimension);
            this.SetToolTip(Globalization.GetText("MoDrawForm.Object.New.DimensionVert.ToolTip"));
            // The method group is passed as a delegate rather than as its current value, so the
            // enabled state is not fixed when the command is built.
            this.SetEnabled(MoClient.MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            CanvasEnvironment.Canvas.Viewer.SetAddVerticalDimensionTool();
            MoDrawMain.Instance.Redraw();
        }
    }
}
