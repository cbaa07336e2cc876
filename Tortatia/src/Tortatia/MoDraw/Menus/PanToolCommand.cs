/*
 * Switches the canvas to the pan tool. All tools are first deselected in MoDrawMain, a new
 * PanTool2D is installed on the canvas, and then the base Activate runs. A shared Instance is
 * provided, and the item sets no enabled check.
 */
namespace Tortatia.MoDraw.Menus
{
    using Foundation.Canvas;
    using Globalization = Foundation.Globalization;
    using Main;
    using Utils.UI;

    public class PanToolCommand : MenuCommand
    {
        public static readonly PanToolCommand Instance = new PanToolCommand();

        public PanToolCommand()
        {
            this.SetTitle(Globalization.GetText("Pan"));
            this.SetIcon(MoDrawResources.Move);
            this.SetToolTip(Globalization.GetText("MoDrawForm.Misc.Pan.ToolTip"));
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.DeselectAllTools();
            CanvasEnvironment.SetTool(new PanTool2D());

            base.Activate();
        }
    }
}
