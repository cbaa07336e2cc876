/*
 * Defines a shelf option with 4-inch upper channel beams. The constructor sets the display fields,
 * ProductCode builds the quote part code from the shelf width, and GetBeamKit supplies the beam
 * geometry for drawing.
 */
using Tortatia.MoMoney;

namespace Tortatia.Products.BulkRak
{
    public class BulkRakBoltedChannelBeam1500Shelf : BulkRakShelf
    {
        public const string Id = "BULKRAKBOLTED.SHELF.CHANNELBEAM.1500";

        public BulkRakBoltedChannelBeam1500Shelf()
        {
            PrivateName = "Upper Channel Beams 4\"";
            PrivateShortName = "BULKRAKBOLTEDUPPER1500";
            PrivateDescription = "Upper Channel Beams 4\"";
            PrivateThickness = 5f;
            PrivateHeight = 5f;
            ImageLink = "Tortatia/Resources/Shelves/4D.310.png";
        }

        protected override string ProductCode()
        {
            // Uses the shelf width less 2, so a 48 shelf passes 46 to the 0000_8TH format.
            return BOM.Format("4D.340.{0:0000_8TH}", Shelf.Width - 2);
        }

        protected override BeamKit GetBeamKit()
        {
            // BeamPosition 2 with BeamHeight 4 draws the beam band from 2 to 6 in the side view,
            // reaching 1 above the 5-high hook strip.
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
