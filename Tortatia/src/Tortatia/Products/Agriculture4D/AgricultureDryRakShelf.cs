/*
 * Defines a 36-deep channel-beam shelf that adds a DryRak assembly to the base accessories. It
 * prices two beams in the shelf colour itself, and the DryRak it yields adds a 120 item when
 * products are calculated.
 */
using System;
using System.Collections.Generic;

using MoDraw;

using Tortatia.MoMoney;

using Tortatia.Products.Shared;

namespace Tortatia.Products.Agriculture4D
{
    public class AgricultureDryRakShelf : AgricultureShelf
    {
        public const string Id = "AGRICULTURE4D.SHELF.DRYRAK";

        public AgricultureDryRakShelf()
        {
            PrivateName = "Plant Holders - Upper Channel Beams 3\"";
            PrivateShortName = "AGRICULTURE4D";
            PrivateDescription = "Plant Holders - Upper Channel Beams 3\"";
            PrivateThickness = 5;
            PrivateHeight = 5;
            ImageLink = "Tortatia/Resources/Shelves/DryRak.png";
        }

        /// <summary>
        /// Only one depth is offered, replacing the base list.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths() {
            yield return 36f;
        }

        /// <summary>
        /// Replaces the base line of two ProductCode items in the system shelving colour with two
        /// 310 beams in the shelf colour; the 120 code that ProductCode returns is added instead by
        /// the DryRak product.
        /// </summary>
        public override void Calculate(MoMoney.BOM quote, Section section) {
            String code = MoMoney.BOM.Format("4D.310.{0:0000_8TH}", Shelf.Width - 2);
            quote.AddProduct(2, code, "", Shelf.GetColor(), Material.MaterialEnum.Normal);
            foreach (var product in GetProducts()) { product.Calculate(quote); }
        }

        public override IEnumerable<Product> GetProducts()
        {
            foreach (var product in base.GetProducts()) {
                yield return product;
            }
            BeamKit beam = GetBeamKit();
            // With this beam kit the sum is 0.4375 + 2 + 3 = 5.4375, so the rack sits at z 2.6475,
            // placed at X equal to the shelf depth and turned 90 about Z.
            double position = 0.4375 + beam.BeamPosition + beam.BeamHeight;
            yield return new DryRak
            {
                Location = new Point(Shelf.Depth, 0, position - 2.79),
                Orientation = new Orientation(0, 0, 90),
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                Color = Shelf.GetColor(),
            };
        }

        protected override String ProductCode() {
            return MoMoney.BOM.Format("4D.120.{0:0000_8TH}.{1:8TH}", Shelf.Width - 2, Shelf.Depth);
        }

        protected override BeamKit GetBeamKit()
        {
            return new BeamKit
            {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                HookHeight = 5,
                BeamPosition = 2.0,
                BeamHeight = 3.0,
            };
        }
    }
}
