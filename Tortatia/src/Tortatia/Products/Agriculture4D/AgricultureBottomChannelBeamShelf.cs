/*
 * Defines the bottom 3" channel beam shelf, which carries its product code from the shelf width
 * and supplies a beam kit with the beam at position 0 and a hook height of 5.
 */
using Foundation.Canvas;
using Foundation.Drawing;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using MoDraw;
using Tortatia.Products.Shared;
using Tortatia.Products.Agriculture4D.InfinityTrayComponents;
using Utils.Core;
using Utils.Localization;

namespace Tortatia.Products.Agriculture4D
{
	public class AgricultureBottomChannelBeamShelf: AgricultureShelf
	{
		public const string Id = "AGRICULTURE4D.SHELF.BOTTOMCHANNELBEAM";

		public AgricultureBottomChannelBeamShelf()
		{
			PrivateName = "Bottom Channel Beams 3\"";
			PrivateShortName = "AGRICULTURE4D";
			PrivateDescription = "Bottom Channel Beams 3\"";

			PrivateThickness = 5;
			PrivateHeight = 5;

			ImageLink = "Tortatia/Resources/Shelves/4D.312.png";
		}

		protected override string ProductCode()
		{
			// The product code is built from the shelf width minus 2.
			return BOM.Format("4D.312.{0:0000_8TH}", this.Shelf.Width - 2);
		}

		protected override BeamKit GetBeamKit()
		{
			// Width and depth follow the shelf; the 3 high beam sits at position 0 with a 5 high
			// hook.
			BeamKit kit = new BeamKit();
			kit.Width = this.Shelf.Width;
			kit.Depth = this.Shelf.Depth;
			kit.HookHeight = 5;
			kit.BeamPosition = 0;
			
			kit.BeamHeight = 3;
			return kit;
		}
	}
}
