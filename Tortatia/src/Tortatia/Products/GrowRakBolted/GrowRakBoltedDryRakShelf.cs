/*
 * Describes the plant-holder shelf. It is offered only at depth 36, and it prices two upper
 * channel beams plus every part from GetProducts, which adds one GrowRakBoltedDryRak after the
 * base shelf parts.
 */
using System.Collections.Generic;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.Shared;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedDryRakShelf : AgricultureShelf
    {
        public const string Id = "GROWRAKBOLTED.SHELF.DRYRAK";

        public GrowRakBoltedDryRakShelf()
        {
            PrivateName = "Plant Holders - Upper Channel Beams 3\"";
            PrivateShortName = "GROWRAKBOLTED";
            PrivateDescription = "Plant Holders - Upper Channel Beams 3\"";
            PrivateThickness = 5;
            PrivateHeight = 5;
            ImageLink = "Tortatia/Resources/Shelves/DryRak.png";
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            yield return 36f;
        }

        public override void Calculate(MoMoney.BOM quote, Section section)
        {
            var code = MoMoney.BOM.Format("4D.322.{0:0000_8TH}.EC", Shelf.Width - 2f);
            // Two beams per shelf. After that, each part's own Calculate adds its lines, so the
            // dry rack's 4D.122 line enters the quote here.
            quote.AddProduct(2, code, "", Shelf.GetColor(), MoMoney.Material.MaterialEnum.Normal);
            foreach (var product in GetProducts())
            {
                product.Calculate(quote);
            }
        }

        public override IEnumerable<global::MoDraw.Product> GetProducts()
        {
            foreach (var shelf in base.GetProducts())
            {
                yield return shelf;
            }

            var beam = GetBeamKit();
            // With this shelf's beam kit, the panel height is 0.4375 + 2 + 3 = 5.4375, and the
            // rack is placed 2.79 below that, at 2.6475.
            var panelZ = 0.4375 + beam.BeamPosition + beam.BeamHeight;
            yield return new GrowRakBoltedDryRak
            {
                Location = new global::MoDraw.Point(Shelf.Depth, 0.0, panelZ-2.79),
                Orientation = new global::MoDraw.Orientation(0, 0, 90),
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                Color = Shelf.GetColor()
            };
        }

        protected override string ProductCode()
        {
            // Uses the same code layout as the dry rack's own Calculate: the width less 2,
            // followed by the depth.
            return MoMoney.BOM.Format("4D.122.{0:0000_8TH}.{1:8TH}", Shelf.Width - 2f, Shelf.Depth);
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
