/*
 * Toggles whether systems appear in room view through a shared flag in Products, then redraws. The
 * check mark is read from the flag only at construction, since there is no UpdateUI override.
 */
using Foundation.Canvas;
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
	public class ViewShowSystemsOnRoomCommand : MenuCommand
	{
		public ViewShowSystemsOnRoomCommand()
		{
			SetTitle(Globalization.GetText("Show Systems in Room View"));
			Checked = Products.Shared.Products.ShowSystemsInRoomView;
		}

		protected override void OnAction()
		{
			Checked = !Checked;
			Products.Shared.Products.ShowSystemsInRoomView = Checked;
			
			CanvasEnvironment.Redraw();

		}
	}
}
