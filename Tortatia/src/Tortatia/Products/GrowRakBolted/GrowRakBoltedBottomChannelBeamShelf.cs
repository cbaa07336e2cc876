/*
 * Describes the 3-inch bottom channel beam shelf. It has fixed labels and image, a .EC-suffixed
 * code built from the shelf width, and a beam kit of height 3 at position 0.
 */
using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedBottomChannelBeamShelf : AgricultureShelf
    {
        public const string Id = "GROWRAKBOLTED.SHELF.BOTTOMCHANNELBEAM";

        public GrowRakBoltedBottomChannelBeamShelf()
        {
            PrivateName = "Bottom Channel Beams 3\"";
            PrivateShortName = "GROWRAKBOLTED";
            PrivateDescription = "Bottom Channel Beams 3\"";
            PrivateThickness = 5;
            PrivateHeight = 5;
            ImageLink = "Tortatia/Resources/Shelves/4D.312.png";
        }

        protected override string ProductCode()
        {
            // The width less 2 goes into the code; for example, 50.25 becomes 48.25.
            return MoMoney.BOM.Format("4D.324.{0:0000_8TH}.EC", Shelf.Width - 2f);
        }

        protected override BeamKit GetBeamKit()
        {
            return new BeamKit
            {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                HookHeight = 5,
                BeamPosition = 0,
                BeamHeight = 3
            };
        }
    }
}
