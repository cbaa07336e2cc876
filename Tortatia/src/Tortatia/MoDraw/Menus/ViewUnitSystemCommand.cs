/*
 * Opens the unit-system dialog on a copy of the project's unit system and applies the result only
 * when the user confirms.
 */
using Utils.Core;
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class ViewUnitSystemCommand : MenuCommand
    {
        public ViewUnitSystemCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.View.UnitSystem"));
        }

        protected override void OnAction()
        {
            UnitSystemForm form = new UnitSystemForm();
            // The form edits a copy, so cancelling leaves the project untouched. Only OK copies
            // the values back and calls ConfigureUnit to apply them.
            form.UnitSystem.Copy(Main.MoDrawMain.Instance.Project.UnitSystem);
            form.Initialize();

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
	            Main.MoDrawMain.Instance.Project.UnitSystem.Copy(form.UnitSystem);
	            Main.MoDrawMain.Instance.Project.ConfigureUnit();
            }
			// The redraw and status-bar refresh run whether or not the dialog was confirmed.
			Main.MoDrawMain.Instance.Redraw();
			Main.MoDrawMain.Instance.UpdateStatusBar();
        }
    }
}
