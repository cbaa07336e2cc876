/*
 * Describes the 4-inch upper channel beam shelf. The constructor sets its labels, size and image,
 * the product code comes from the shelf width, and the beam kit sits at position 2 with height 4,
 * above the bottom beams' position 0.
 */
using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedChannelBeam1500Shelf : AgricultureShelf
    {
        public const string Id = "GROWRAKBOLTED.SHELF.CHANNELBEAM.1500";

        public GrowRakBoltedChannelBeam1500Shelf()
        {
            PrivateName = "Upper Channel Beams 4\"";
            PrivateShortName = "GROWRAKBOLTEDUPPER1500";
            PrivateDescription = "Upper Channel Beams 4\"";
            PrivateThickness = 5;
            PrivateHeight = 5;
            ImageLink = "Tortatia/Resources/Shelves/4D.310.png";
        }

        protected override string ProductCode()
        {
            // The width less 2 is formatted; for example, 74.25 gives 72.25.
            return MoMoney.BOM.Format("4D.340.{0:0000_8TH}", Shelf.Width - 2f);
        }

        protected override BeamKit GetBeamKit()
        {
            return new BeamKit
            {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                HookHeight = 5,
                BeamPosition = 2,
                BeamHeight = 4
            };
        }
    }
}
