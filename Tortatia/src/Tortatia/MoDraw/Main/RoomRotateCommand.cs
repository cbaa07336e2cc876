/*
 * A menu command that asks for an angle in a dialog that starts at 0 and, on OK, rotates the
 * current room by that angle and redraws. Its enabled state follows MoClientAccess.CanEditDocument
 * and is read once, when the command is constructed.
 */
using Foundation;
using System.Windows.Forms;
using Utils.Geometry;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    public class RoomRotateCommand : MenuCommand
    {
        public RoomRotateCommand()
        {
            SetTitle(Globalization.GetText("Rotate ..."));
            SetEnabled(MoClient.MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            EditAngleForm form = new EditAngleForm();

            form.udAngle.DoubleValue = 0;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The dialog's double is narrowed to float, because Rotate is called with a float.
                float Angle = (float)form.udAngle.DoubleValue;
                MoDrawMain.Instance.Project.CurrentRoom.Rotate(Angle);
                MoDrawMain.Instance.Redraw();
            }
        }
    }
}
