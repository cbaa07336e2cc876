/*
 * Toggles the shared error-display flag in Products. UpdateUI re-reads the flag, and a click flips
 * the check mark, stores it in the flag and redraws.
 */
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
	public class ViewShowErrorsCommand : MenuCommand
	{
		public ViewShowErrorsCommand()
		{
			SetTitle("Show Errors");
			Checked = Products.Shared.Products.ShowErrors;
		}

		public override void UpdateUI()
		{
			Checked = Products.Shared.Products.ShowErrors;
		}

		protected override void OnAction()
		{
			Checked = !Checked;
			Products.Shared.Products.ShowErrors = Checked;
			Foundation.Canvas.CanvasEnvironment.Redraw();
		}
	}
}
