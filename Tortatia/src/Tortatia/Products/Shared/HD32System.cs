/*
 * Defines an HD32K plugin system that declares itself deprecated: validation adds an error, and
 * the plan view draws the zone outline with that same text centred inside it.
 */
using Foundation;
using Foundation.Canvas;

using Utils.Core;

namespace Tortatia.Products.Shared
{
	public class HD32System : PluginSystem
	{
		public override string GetCoreName()
		{
			return "HD32K";
		}

		public override void Validate()
		{
			MessageManager.Instance.AddError("Deprecated HD32K System");
		}

		protected override void DrawPlan(IGraphics2D drawer)
		{
			drawer.DrawRectangle(0, 0, Zone.Width, Zone.Height);

			drawer.DrawText(Zone.Width / 2, Zone.Height / 2, "Deprecated HD32K System", false, TextAlign.Center, TextAlign.Center);
		}

		public HD32System() : base("Tortatia.HD32.System") { }
	}

}
