/*
 * Toggles the shared ShowNotForInstallation flag in Products and redraws the canvas. The check
 * mark is read from the flag only at construction, since this class has no UpdateUI override.
 */
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
	public class ViewShowNotForInstallationCommand : MenuCommand
	{
		public ViewShowNotForInstallationCommand()
		{
			SetTitle(Globalization.GetText("Show 'DO NOT SHOW FOR INSTALLATION'"));
			Checked = Products.Shared.Products.ShowNotForInstallation;
		}

		protected override void OnAction()
		{
			Checked = !Checked;
			Products.Shared.Products.ShowNotForInstallation = Checked;
			Foundation.Canvas.CanvasEnvironment.Redraw();
		}
	}
}
