/*
 * Counter-clockwise rotation menu item. Its action calls ObjectRotationCommand.RotateNeg, a +10
 * step on the selected object, the mirror of the clockwise item's -10.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Utils.UI;

    public class ObjectRotationCounterClockwiseCommand : MenuCommand
    {
        public ObjectRotationCounterClockwiseCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Rotation.CounterClockwise"));
            this.SetIcon(MoDrawResources.RotateNeg);
            this.SetToolTip(Globalization.GetText("MoDrawForm.Object.Rotation.CounterClockwise.ToolTip"));
            this.SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            ObjectRotationCommand.RotateNeg();
        }
    }
}
