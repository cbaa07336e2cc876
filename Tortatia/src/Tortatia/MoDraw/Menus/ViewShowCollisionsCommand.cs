/*
 * Toggles the shared collision-display flag in Products. The check mark is read from that flag at
 * construction and on each UpdateUI. A click flips the check mark, copies it into the flag, then
 * redraws.
 */
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
	public class ViewShowCollisionsCommand : MenuCommand
	{
		public ViewShowCollisionsCommand()
		{
			SetTitle(Globalization.GetText("MoDrawForm.View.ShowCollisions"));
			Checked = Products.Shared.Products.ShowCollision;
		}

		public override void UpdateUI()
		{
			Checked = Products.Shared.Products.ShowCollision;
		}

		protected override void OnAction()
		{
			Checked = !Checked;
			Products.Shared.Products.ShowCollision = Checked;
			Foundation.Canvas.CanvasEnvironment.Redraw();
		}
	}
}
