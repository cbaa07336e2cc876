/*
 * Describes the 3-inch upper channel beam shelf. It has a .EC-suffixed code built from the shelf
 * width and a beam kit of height 3 at position 2.
 */
using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedChannelBeamShelf : AgricultureShelf
    {
        public const string Id = "GROWRAKBOLTED.SHELF.CHANNELBEAM";

        public GrowRakBoltedChannelBeamShelf()
        {
            PrivateName = "Upper Channel Beams 3\"";
            PrivateShortName = "GROWRAKBOLTED";
            PrivateDescription = "Upper Channel Beams 3\"";
            PrivateThickness = 5;
            PrivateHeight = 5;
            ImageLink = "Tortatia/Resources/Shelves/4D.310.png";
        }

        protected override string ProductCode()
        {
            // The dry-rak shelf adds two lines of this same code; the width less 2 is used, so
            // 62.25 gives 60.25.
            return MoMoney.BOM.Format("4D.322.{0:0000_8TH}.EC", Shelf.Width - 2f);
        }

        protected override BeamKit GetBeamKit()
        {
            return new BeamKit
            {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                HookHeight = 5,
                BeamPosition = 2,
                BeamHeight = 3
            };
        }
    }
}
