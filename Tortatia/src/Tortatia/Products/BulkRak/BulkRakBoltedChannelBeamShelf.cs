/*
 * Defines a shelf option with 3-inch upper channel beams. The constructor sets the display fields,
 * ProductCode builds the quote part code from the shelf width, and GetBeamKit supplies the beam
 * geometry for drawing.
 */
using Tortatia.MoMoney;

namespace Tortatia.Products.BulkRak
{
    public class BulkRakBoltedChannelBeamShelf : BulkRakShelf
    {
        public const string Id = "BULKRAKBOLTED.SHELF.CHANNELBEAM";

        public BulkRakBoltedChannelBeamShelf()
        {
            PrivateName = "Upper Channel Beams 3\"";
            PrivateShortName = "BULKRAKBOLTED";
            PrivateDescription = "Upper Channel Beams 3\"";
            PrivateThickness = 5f;
            PrivateHeight = 5f;
            ImageLink = "Tortatia/Resources/Shelves/4D.310.png";
        }

        protected override string ProductCode()
        {
            // Uses the shelf width less 2, so a 48 shelf passes 46 to the 0000_8TH format.
            return BOM.Format("BK.260.316.{0:0000_8TH}", Shelf.Width - 2);
        }

        protected override BeamKit GetBeamKit()
        {
            // BeamPosition 2 with BeamHeight 3 draws the beam band from 2 to 5 in the side view,
            // so its top lines up with the top of the 5-high hook strip.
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
