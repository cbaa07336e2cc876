/*
 * Describes the 4-inch bottom channel beam shelf. The constructor sets its fixed labels, size and
 * image, the product code is built from the shelf width, and the beam kit sits at position 0 with
 * a beam height of 4.
 */
using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedBottomChannelBeam1500Shelf : AgricultureShelf
    {
        public const string Id = "GROWRAKBOLTED.SHELF.BOTTOMCHANNELBEAM.1500";

        public GrowRakBoltedBottomChannelBeam1500Shelf()
        {
            PrivateName = "Bottom Channel Beams 4\"";
            PrivateShortName = "GROWRAKBOLTEDBOTTOM1500";
            PrivateDescription = "Bottom Channel Beams 4\"";
            PrivateThickness = 5;
            PrivateHeight = 5;
            ImageLink = "Tortatia/Resources/Shelves/4D.312.png";
        }

        protected override string ProductCode()
        {
            // The width less 2 goes into the code, so a 98.25 shelf formats 96.25.
            return MoMoney.BOM.Format("4D.341.{0:0000_8TH}", Shelf.Width - 2f);
        }

        protected override BeamKit GetBeamKit()
        {
            return new BeamKit
            {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                HookHeight = 5,
                BeamPosition = 0,
                BeamHeight = 4
            };
        }
    }
}
