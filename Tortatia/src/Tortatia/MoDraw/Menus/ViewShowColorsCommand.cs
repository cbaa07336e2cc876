/*
 * Toggles color display on the canvas and keeps the check mark in step with
 * CanvasEnvironment.ShowColors, both at construction and on each UpdateUI.
 */
using Utils.Core;
using Utils.UI;
using CanvasEnvironment = Foundation.Canvas.CanvasEnvironment;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
	public class ViewShowColorsCommand : MenuCommand
	{
		public ViewShowColorsCommand()
		{
			SetTitle(Globalization.GetText("Show Colors"));
			Checked = CanvasEnvironment.ShowColors;
		}

		public override void UpdateUI()
		{
			Checked = CanvasEnvironment.ShowColors;
		}

		protected override void OnAction()
		{
			CanvasEnvironment.ShowColors = !CanvasEnvironment.ShowColors;
			Checked = CanvasEnvironment.ShowColors;
			// The new value is written through RegistryService under the MoDraw, Settings and
			// ShowColors keys before the redraw.
			RegistryService.SaveSetting("MoDraw", "Settings", "ShowColors", CanvasEnvironment.ShowColors);
			CanvasEnvironment.Redraw();
		}
	}
}
