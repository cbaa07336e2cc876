/*
 * Menu item for one fixed angle. The constructor stores the angle in _angle and uses it as the
 * title, and the action passes it to ObjectRotationCommand.Rotate as an absolute value, so 90 sets
 * the angle to 90.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using MoClient;
    using Utils.UI;

    public class ObjectRotationValueCommand : MenuCommand
    {
        private readonly float _angle;

        public ObjectRotationValueCommand(float anAngle)
        {
            this.SetTitle($"{anAngle}");
            this.SetEnabled(MoClientAccess.CanEditDocument);
            this._angle = anAngle;
        }

        protected override void OnAction()
        {
            ObjectRotationCommand.Rotate(this._angle);
        }
    }
}
