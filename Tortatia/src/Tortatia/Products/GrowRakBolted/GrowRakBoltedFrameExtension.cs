/*
 * Turns a bolted frame's Width, Height and seismic setting into quote line items and tie-bar
 * layouts for a frame variant with no foot. It reuses the base frame's uprights, drawing and
 * rendering. It replaces the base height tables with shorter ones, and none of them look at
 * TotalHeight. Calculate sends the quote to the knockdown or preassembled pricing.
 * GetBoltedTieBars, which the base calls when building children, picks one of four fixed tie-bar
 * layouts.
 */
using MoDraw;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedFrameExtension : GrowRakBoltedFrameStandard
    {
        /// <summary>
        /// Returning false makes the base FullHeight equal Height alone, and the base GetUprights
        /// passes false to both uprights it creates.
        /// </summary>
        public override bool HasFoot
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Pricing follows IsPreassembled exactly as in the base. The return keeps a preassembled
        /// frame from also getting a knockdown line.
        /// </summary>
        public override void Calculate(Tortatia.MoMoney.BOM quote)
        {
            if (IsPreassembled)
            {
                CalculatePreassembled(quote);
                return;
            }
            CalculateKnockdown(quote);
        }

        /// <summary>
        /// Adds one line whose code is built by BOM.Format from Width and Height: the 4D.138
        /// pattern up to 72 and 4D.139 up to 120. Both seismic branches choose the same way. A
        /// Height above 120 adds nothing, and a zero or negative Height falls into the first case.
        /// </summary>
        public override void CalculateKnockdown(Tortatia.MoMoney.BOM quote)
        {
            if (SeismicZone < 2)
            {
                switch (Height)
                {
                    case double H when (H <= 72):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.138.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.139.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;

                }
            }
            else
            {
                switch (Height)
                {
                    case double H when (H <= 72):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.138.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.139.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same thresholds as the knockdown pricing with the 4D.148 and 4D.149 patterns,
        /// so Height 100 gives one 4D.149 line whatever the seismic zone.
        /// </summary>
        public override void CalculatePreassembled(Tortatia.MoMoney.BOM quote)
        {
            if (SeismicZone < 2)
            {
                switch (Height)
                {
                    case double H when (H <= 72):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.148.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.149.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;

                }
            }
            else
            {
                switch (Height)
                {
                    case double H when (H <= 72):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.148.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.149.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                }
            }
        }

        /// <summary>
        /// Cases are tested in order, so the first bound that Height fits wins. Height 90 gives the
        /// 120 layout (three bars) below zone 2 and the 96 layout (three bars) at zone 2 or above.
        /// Height 40 gives a single bar below zone 2 but two bars at zone 2 or above. Above 120 the
        /// result is an empty array, so the frame shows uprights only.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBars()
        {
            if (SeismicZone < 2)
            {
                switch (Height)
                {
                    case double H when (H <= 48):
                        return GetBoltedTieBarsExtension48();
                    case double H when (H <= 72):
                        return GetBoltedTieBarsExtension72();
                    case double H when (H <= 120):
                        return GetBoltedTieBarsExtension120();
                    default:
                        return new GrowRakBoltedTieBar[0];
                }
            }
            else
            {
                switch (Height)
                {
                    case double H when (H <= 72):
                        return GetBoltedTieBarsExtension72();
                    case double H when (H <= 96):
                        return GetBoltedTieBarsExtension96();
                    case double H when (H <= 120):
                        return GetBoltedTieBarsExtension120();
                    default:
                        return new GrowRakBoltedTieBar[0];
                }
            }
        }
        /// <summary>
        /// One bar spanning the full Width from x 0, centred on the upright depth, with its height
        /// at Height minus 6.5. For example, Height 40 puts it at 33.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsExtension48()
        {
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 1.5 - 5),
            };
        }

        /// <summary>
        /// Puts a bottom bar at 5.5 and a top bar at Height minus 6.5, so Height 72 gives 5.5 and
        /// 65.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsExtension72()
        {
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 5.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 1.5 - 5),
            };
        }

        /// <summary>
        /// Adds a fixed middle bar at 47.5 between the bottom and top bars, so Height 96 gives 5.5,
        /// 47.5 and 89.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsExtension96()
        {
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 5.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 47.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 1.5 - 5),
            };
        }

        /// <summary>
        /// The middle bar sits at 59.5, so Height 120 gives 5.5, 59.5 and 113.5, and Height 80
        /// gives 5.5, 59.5 and 73.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsExtension120()
        {
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 5.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 59.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 1.5 - 5),
            };
        }
    }
}
