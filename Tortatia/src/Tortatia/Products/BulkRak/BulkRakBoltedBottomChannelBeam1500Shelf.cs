/*
 * Defines a shelf option with 4-inch bottom channel beams. The constructor sets the display
 * fields, ProductCode builds the quote part code from the shelf width, and GetBeamKit supplies the
 * beam geometry for drawing.
 */
using Tortatia.MoMoney;

namespace Tortatia.Products.BulkRak
{
    public class BulkRakBoltedBottomChannelBeam1500Shelf : BulkRakShelf
    {
        public const string Id = "BULKRAKBOLTED.SHELF.BOTTOMCHANNELBEAM.1500";

        public BulkRakBoltedBottomChannelBeam1500Shelf()
        {
            PrivateName = "Bottom Channel Beams 4\"";
            PrivateShortName = "BULKRAKBOLTEDBOTTOM1500";
            PrivateDescription = "Bottom Channel Beams 4\"";
            PrivateThickness = 5f;
            PrivateHeight = 5f;
            ImageLink = "Tortatia/Resources/Shelves/4D.312.png";
        }

        protected override string ProductCode()
        {
            // Uses the shelf width less 2, so a 48 shelf passes 46 to the 0000_8TH format.
            return BOM.Format("4D.341.{0:0000_8TH}", Shelf.Width - 2);
        }

        protected override BeamKit GetBeamKit()
        {
            // BeamPosition 0 with BeamHeight 4 puts the beam band at 0 to 4 in the side view. That
            // is the bottom of the 5-high hook strip, which is what separates this class from the
            // upper 4-inch variant at position 2.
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
