/*
 * Lets the user type an exact angle for the selected object. EditAngleForm is prefilled with the
 * current angle normalised by MathService.FixAngle. On OK, the difference to the entered value is
 * recorded as an UndoActionRotation before the angle is set and the canvas redrawn.
 */
namespace Tortatia.MoDraw.Menus
{
    using System;
    using Foundation.Canvas;
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Utils.Core;
    using Utils.UI;

    public class ObjectRotationEditCommand : MenuCommand
    {
        public ObjectRotationEditCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Rotation.Edit"));
            this.SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            var dialog = new EditAngleForm();
            var obj = MoDrawMain.Instance.GetSelectedObject();
            // The dialog object is created before this check but is shown only for a selection
            // that can move.
            if (obj == null || !obj.CanMove)
            {
                return;
            }

            // The up-down control works in double while angles are float, so the value is
            // converted here and cast back to float on OK.
            dialog.udAngle.DoubleValue = Convert.ToDouble(MathService.FixAngle(obj.Angle));

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The rotation goes through the undo service, then the angle is set to exactly the
            // value entered.
            UndoRedoService.Instance.DoAction(new UndoActionRotation(obj, (float)dialog.udAngle.DoubleValue - obj.Angle));
            obj.Angle = (float)dialog.udAngle.DoubleValue;
            CanvasEnvironment.Redraw(false);
        }
    }
}
