/*
 * Models a bolted frame as two uprights joined by tie bars. GetChildren builds both uprights and,
 * unless NoTieBars is set, a tie-bar layout chosen by Height and SeismicZone; all four views hand
 * these children to the drawer. Calculate adds one frame part to the quote: the BK.13x knockdown
 * series or the BK.14x preassembled series, with the band chosen from Height, SeismicZone and
 * TotalHeight. Combinations outside every band add no part.
 */
using MoDraw;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using static Tortatia.MoMoney.Material;
using System;
using System.Collections.Generic;

using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.BulkRak
{
    public class BulkRakBoltedFrameStandard : Product
    {
        public const double CrossBarHeight = 1.266;

        public const double FirstPost = 6.75;

        public const double Distance = 4.75;

        public double Width { get; set; }

        public double Height { get; set; }

        public string Color { get; set; }

        public virtual bool HasFoot => true;

        /// <summary>
        /// Counts the foot when present: Height 96 becomes UprightFoot.Height + 96, and the
        /// extension subclass, which has no foot, reports just 96.
        /// </summary>
        public double FullHeight => HasFoot ? UprightFoot.Height + Height : Height;

        /// <summary>
        /// Read only by the Calculate paths, where it caps which part band applies beyond the
        /// Height check.
        /// </summary>
        public double TotalHeight { get; set; }

        public int SecCount { get; set; }

        /// <summary>
        /// When true, GetChildren returns only the uprights, so every view omits tie bars. The
        /// quoted part is unaffected.
        /// </summary>
        public bool NoTieBars;

        /// <summary>
        /// Below 2 selects the low-zone bands and 2 and up the high-zone ones. The default 0 means
        /// the low-zone bands apply.
        /// </summary>
        public int SeismicZone;

        /// <summary>
        /// Chooses CalculatePreassembled (BK.14x) over CalculateKnockdown (BK.13x) in Calculate.
        /// </summary>
        public bool IsPreassembled;

        public BulkRakBoltedFrameStandard()
        {
            SecCount = 2;
        }

        /// <summary>
        /// Builds a new list on each call, so every draw or render reflects the current Width,
        /// Height, HasFoot and SeismicZone values.
        /// </summary>
        protected IEnumerable<Product> GetChildren()
        {
            var products = new List<Product>();
            products.AddRange(GetUprights());

            if (!NoTieBars)
            {
                products.AddRange(GetBoltedTieBars());
            }

            return products;
        }

        protected IEnumerable<Upright> GetUprights()
        {
            // Each upright's centre sits half an upright width in from a frame edge and half an
            // upright depth in y. The second upright is turned 180 degrees so both face inward.
            yield return new Upright { Location = new Point(Upright.Width / 2, Upright.Depth / 2, 0), Height = Height, HasFoot = HasFoot };
            yield return new Upright { Location = new Point(Width - Upright.Width / 2, Upright.Depth / 2, 0), Orientation = new Orientation(0, 0, 180), Height = Height, HasFoot = HasFoot };
        }

        /// <summary>
        /// Low zones use one bar up to 24, two up to 48 and three up to 120. Zone 2 and up uses
        /// three bars only up to 96 and four bars for 96 to 120. For Height 100, zone 1 gets three
        /// bars and zone 2 gets four. Above 120 the result is empty.
        /// </summary>
        public virtual IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBars()
        {
            if (SeismicZone < 2)
            {
                if (Height <= 24)
                {
                    return GetBoltedTieBarsStandard24();
                }
                else if (Height <= 48)
                {
                    return GetBoltedTieBarsStandard48();
                }
                else if (Height <= 120)
                {
                    return GetBoltedTieBarsStandard96();
                }
            }
            else
            {
                if (Height <= 24)
                {
                    return GetBoltedTieBarsStandard24();
                }
                else if (Height <= 48)
                {
                    return GetBoltedTieBarsStandard48();
                }
                else if (Height <= 96)
                {
                    return GetBoltedTieBarsStandard96();
                }
                else if (Height <= 120)
                {
                    return GetBoltedTieBarsStandard120();
                }
            }

            return new BulkRakBoltedTieBar[0];
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsStandard24()
        {
            // The top bar sits at Height-10.5, so its 5-high top edge ends 5.5 below the frame
            // top, matching the 5.5 offset of the bottom bar. For Height 24 the bar spans 13.5 to
            // 18.5.
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, Height - 5.5 - 5) };
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsStandard48()
        {
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 5.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, Height - 5.5 - 5) };
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsStandard96()
        {
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 5.5) };
            // The middle bar is fixed at 45.5, whatever the height in the band.
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 45.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, Height - 5.5 - 5) };
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsStandard96Long()
        {
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 5.5) };
            // The middle bar sits at 57.5, which leaves a 52 gap above the bottom bar.
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 57.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, Height - 5.5 - 5) };
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsStandard120()
        {
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 5.5) };
            // The two middle bars step up from 5.5 in 34-unit gaps, landing at 39.5 and 73.5.
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 39.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 73.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, Height - 5.5 - 5) };
        }

        private IEnumerable<BulkRakBoltedTieBar> GetBoltedTieBarsStandard120Long()
        {
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 5.5) };
            // The three middle bars step up from 5.5 in 26-unit gaps, landing at 31.5, 57.5 and
            // 83.5.
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 31.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 57.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, 83.5) };
            yield return new BulkRakBoltedTieBar { Width = Width, Location = new Point(0, Upright.Depth / 2, Height - 5.5 - 5) };
        }

        public override void Calculate(BOM quote)
        {
            if (IsPreassembled)
            {
                CalculatePreassembled(quote);
            }
            else
            {
                CalculateKnockdown(quote);
            }
        }

        /// <summary>
        /// The bands are tested in order, so the first match wins. In zone 2 and up, Height 90 with
        /// TotalHeight 200 fails the 96/144 test and falls through to BK.134. In low zones, Height
        /// 100 with TotalHeight 200 fails the 168 cap and adds nothing.
        /// </summary>
        public virtual void CalculateKnockdown(BOM quote)
        {
            if (SeismicZone < 2)
            {
                if (Height <= 24)
                {
                    quote.AddProduct(1, BOM.Format("BK.131.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 48)
                {
                    quote.AddProduct(1, BOM.Format("BK.132.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 120 && TotalHeight <= 168)
                {
                    quote.AddProduct(1, BOM.Format("BK.133.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
            }
            else
            {
                if (Height <= 24)
                {
                    quote.AddProduct(1, BOM.Format("BK.131.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 48)
                {
                    quote.AddProduct(1, BOM.Format("BK.132.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 96 && TotalHeight <= 144)
                {
                    quote.AddProduct(1, BOM.Format("BK.133.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 120 && TotalHeight <= 216)
                {
                    quote.AddProduct(1, BOM.Format("BK.134.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
            }
        }

        /// <summary>
        /// Uses the same bands and TotalHeight caps as CalculateKnockdown but the BK.14x series, so
        /// a change to one band list usually needs the same change here.
        /// </summary>
        public virtual void CalculatePreassembled(BOM quote)
        {
            if (SeismicZone < 2)
            {
                if (Height <= 24)
                {
                    quote.AddProduct(1, BOM.Format("BK.141.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 48)
                {
                    quote.AddProduct(1, BOM.Format("BK.142.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 120 && TotalHeight <= 168)
                {
                    quote.AddProduct(1, BOM.Format("BK.143.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
            }
            else
            {
                if (Height <= 24)
                {
                    quote.AddProduct(1, BOM.Format("BK.141.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 48)
                {
                    quote.AddProduct(1, BOM.Format("BK.142.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 96 && TotalHeight <= 144)
                {
                    quote.AddProduct(1, BOM.Format("BK.143.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
                else if (Height <= 120 && TotalHeight <= 216)
                {
                    quote.AddProduct(1, BOM.Format("BK.144.{0:8TH}.{1:0000_8TH}", Width, Height), "", Color, MaterialEnum.Normal);
                }
            }
        }

        /// <summary>
        /// Sets a black stroke and white fill inside Save/Restore around the view-specific action.
        /// A null action changes no lasting drawer state.
        /// </summary>
        private void Draw(IDrawer drawer, Action draw)
        {
            drawer.Save();
            drawer.SetColor(Color4.Black, 0);
            drawer.SetBackColor(Color4.White);

            if (draw != null)
            {
                draw();
            }

            drawer.Restore();
        }

        public override void Draw(IDrawer drawer)
        {
            Draw(drawer, () =>
            {
                // The top view translates by X and Y and rotates by Orientation.Z before drawing,
                // so the children draw in the frame's own coordinates.
                drawer.Translate(Location.X, Location.Y);
                drawer.Rotate(Orientation.Z);

                foreach (var product in GetChildren())
                {
                    product.Draw(drawer);
                }
            });
        }

        public override void DrawFront(IDrawer drawer)
        {
            Draw(drawer, () =>
            {
                // The front view maps the frame's Z to the vertical axis and applies no rotation.
                drawer.Translate(Location.X, Location.Z);

                foreach (var product in GetChildren())
                {
                    product.DrawFront(drawer);
                }
            });
        }

        public override void DrawSide(IDrawer drawer)
        {
            Draw(drawer, () =>
            {
                // The side view shifts only vertically by Z. Horizontal placement comes from the
                // children's side drawings alone.
                drawer.Translate(0, Location.Z);

                foreach (var product in GetChildren())
                {
                    product.DrawSide(drawer);
                }
            });
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            // The material is chosen from the frame's Color and set inside Save, so the Restore
            // below reverts it after the children render.
            drawer.SetMaterial(ColorChart.GetMaterial(Color));
            Place(drawer);

            foreach (var product in GetChildren())
            {
                product.Render(drawer);
            }

            drawer.Restore();
        }
    }
}
