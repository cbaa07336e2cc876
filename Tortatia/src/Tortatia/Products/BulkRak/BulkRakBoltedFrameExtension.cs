/*
 * Models a footless frame extension on the standard bolted frame. It reuses the base class's
 * uprights, drawing and rendering, but replaces two things. Quoting adds a single knockdown part,
 * either 4D.138 or 4D.139, chosen by Height and SeismicZone. Tie-bar layout uses
 * extension-specific heights. Heights above 120 produce neither a part nor tie bars.
 */
using MoDraw;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using static Tortatia.MoMoney.Material;
using System.Collections.Generic;

using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.BulkRak
{
    public class BulkRakBoltedFrameExtension : BulkRakBoltedFrameStandard
    {
        /// <summary>
        /// With no foot, the base FullHeight equals Height, and GetUprights builds both uprights
        /// with HasFoot false.
        /// </summary>
        public override bool HasFoot => false;

        /// <summary>
        /// Goes straight to knockdown, so IsPreassembled has no effect on how an extension is
        /// quoted.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            CalculateKnockdown(quote);
        }

        public override void CalculateKnockdown(BOM quote)
        {
            // The cutover between the two parts depends on zone. For Height 60, zones below 2
            // quote 4D.139 (60 > 48), while zone 2 and up quote 4D.138 (60 ≤ 72).
            if (SeismicZone < 2)
            {
                if (Height <= 48)
                {
                    quote.AddProduct(1, BOM.Format("4D.138.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 120)
                {
                    quote.AddProduct(1, BOM.Format("4D.139.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
            }
            else
            {
                if (Height <= 72)
                {
                    quote.AddProduct(1, BOM.Format("4D.138.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 120)
                {
                    quote.AddProduct(1, BOM.Format("4D.139.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
            }
        }

        /// <summary>
        /// Tie-bar layout follows the same height and zone bands as the part choice, with one extra
        /// band (72 to 96) for zone 2 and up, and one extra band (48 to 72) for zones below 2.
        /// </summary>
        public override IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBars()
        {
            if (SeismicZone < 2)
            {
                if (Height <= 48)
                {
                    // This branch and the next return the same two-bar layout, so every height up
                    // to 72 gets two bars in low zones.
                    return GetBoltedTieBarsExtension72();
                }
                else if (Height <= 72)
                {
                    return GetBoltedTieBarsExtension72();
                }
                else if (Height <= 120)
                {
                    return GetBoltedTieBarsExtension120();
                }
            }
            else
            {
                if (Height <= 72)
                {
                    return GetBoltedTieBarsExtension72();
                }
                else if (Height <= 96)
                {
                    return GetBoltedTieBarsExtension96();
                }
                else if (Height <= 120)
                {
                    return GetBoltedTieBarsExtension120();
                }
            }

            // An empty array rather than null lets GetChildren pass the result straight to
            // AddRange when Height exceeds 120.
            return new BulkRakBoltedTieBar[0];
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsExtension72()
        {
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0.0, Upright.Depth / 2.0, 5.5) };
            // The top bar starts at Height-6.5. Because a tie bar is 5 high, its top edge ends 1.5
            // below the frame top: Height 72 gives 65.5, with the top edge at 70.5.
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0.0, Upright.Depth / 2.0, Height - 1.5 - 5.0) };
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsExtension96()
        {
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0.0, Upright.Depth / 2.0, 5.5) };
            // Adds a middle bar at a fixed 47.5 for the 72-to-96 band, between the bottom bar at
            // 5.5 and the top bar.
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0.0, Upright.Depth / 2.0, 47.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0.0, Upright.Depth / 2.0, Height - 1.5 - 5.0) };
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsExtension120()
        {
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0.0, Upright.Depth / 2.0, 5.5) };
            // The 96-to-120 band puts its middle bar higher, at 59.5.
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0.0, Upright.Depth / 2.0, 59.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0.0, Upright.Depth / 2.0, Height - 1.5 - 5.0) };
        }
    }
}
