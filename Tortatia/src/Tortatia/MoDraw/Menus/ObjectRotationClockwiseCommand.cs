/*
 * Clockwise rotation menu item. Its action delegates to ObjectRotationCommand.RotatePos, which
 * turns the selected object by a delta of -10, so clockwise here is a negative angle step.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Utils.UI;

    public class ObjectRotationClockwiseCommand : MenuCommand
    {
        public ObjectRotationClockwiseCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Rotation.Clockwise"));
            this.SetIcon(MoDrawResources.RotatePos);
            this.SetToolTip(Globalization.GetText("MoDrawForm.Object.Rotation.Clockwise.ToolTip"));
            this.SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            ObjectRotationCommand.RotatePos();
        }
    }
}
