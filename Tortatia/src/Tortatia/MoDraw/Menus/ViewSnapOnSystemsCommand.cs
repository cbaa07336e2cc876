/*
 * Toggles snapping onto systems. The check mark starts as true and holds the value: each click
 * flips it and writes it to MoDrawMain.HasOptionSnapOnSystems, while construction never writes
 * that option.
 */
using Utils.UI;
using Main = Tortatia.MoDraw.Main;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class ViewSnapOnSystemsCommand : MenuCommand
    {
        public ViewSnapOnSystemsCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.SnapOnSystems"));
            Checked = true;
        }

        protected override void OnAction()
        {
            Checked = !Checked;
	        Main.MoDrawMain.Instance.HasOptionSnapOnSystems = Checked;
		}
    }
}
