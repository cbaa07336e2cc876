/*
 * Toggles snapping onto walls. The check mark starts as true, and only a click writes its flipped
 * value to MoDrawMain.HasOptionSnapOnWalls.
 */
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class ViewSnapOnWallsCommand : MenuCommand
    {
        public ViewSnapOnWallsCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.SnapOnWalls"));
            Checked = true;
        }

        protected override void OnAction()
        {
            Checked = !Checked;
            Main.MoDrawMain.Instance.HasOptionSnapOnWalls = Checked;
        }
    }
}
