/*
 * Models a bolted frame product made of two uprights joined by tie bars, and prices it onto a BOM
 * quote. Width, Height, SeismicZone and TotalHeight choose, through ordered switch guards, both
 * the part-code pattern added to the quote and the tie-bar layout. GetChildren rebuilds the
 * uprights and tie bars on each call, and every 2D drawing and the 3D render walk those children
 * inside the frame's own saved drawer state. Subclasses change the result through the virtual
 * HasFoot, GetBoltedTieBars and pricing methods.
 */
using MoDraw;
using System;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedFrameStandard : Product
    {
        public const double CrossBarHeight = 1.266;
        public const double FirstPost = 6.75;
        public const double Distance = 4.75;

        /// <summary>
        /// When true, GetChildren leaves out the tie bars, so drawings and renders show only the
        /// uprights. Pricing does not read this flag.
        /// </summary>
        public bool NoTieBars;

        /// <summary>
        /// Every table splits at 2: the default 0 and any value below 2 use the first set of
        /// thresholds, and 2 or more use the second.
        /// </summary>
        public int SeismicZone = 0;

        // Order
        public bool IsPreassembled;


        public double Width { get; set; }
        public double Height { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// Passed to each upright and used by FullHeight, so overriding it changes both the
        /// geometry and the height figure.
        /// </summary>
        public virtual bool HasFoot
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Adds the upright foot height to Height only when the frame has a foot. A frame without a
        /// foot reports Height unchanged.
        /// </summary>
        public double FullHeight
        {
            get
            {
                if (HasFoot == false)
                {
                    return Height;
                }
                return Agriculture4D.UprightFoot.Height + Height;
            }
        }

        /// <summary>
        /// Set from outside and read only as a second guard in the tie-bar and pricing switches.
        /// While it is left at 0, the first TotalHeight-guarded case always matches.
        /// </summary>
        public double TotalHeight { get; set; }

        public int SecCount { get; set; }

        public GrowRakBoltedFrameStandard()
        {
            SecCount = 2;
        }

        /// <summary>
        /// Builds the list eagerly: the uprights go first and the tie bars after them. Each call
        /// yields new objects, so changes made to a returned child do not carry to the next draw or
        /// render.
        /// </summary>
        protected System.Collections.Generic.IEnumerable<Product> GetChildren()
        {
            System.Collections.Generic.List<Product> list = new System.Collections.Generic.List<Product>();
            list.AddRange(GetUprights());
            if(NoTieBars == false)
            {
                list.AddRange(GetBoltedTieBars());
            }
            return list;
        }
        /// <summary>
        /// The left upright is centred half an upright width in from x 0. The right one is centred
        /// the same distance in from Width and turned 180 degrees about Z. Both sit at half the
        /// upright depth on Y and at z 0, and they take Height and HasFoot as they are at the time
        /// of enumeration.
        /// </summary>
        protected System.Collections.Generic.IEnumerable<Tortatia.Products.Agriculture4D.Upright> GetUprights()
        {
            // Left Upright
            yield return new Tortatia.Products.Agriculture4D.Upright()
            {
                Location = new Point(Tortatia.Products.Agriculture4D.Upright.Width / 2, Tortatia.Products.Agriculture4D.Upright.Depth / 2, 0),
                Height = Height,
                HasFoot = HasFoot,
            };

            // Right Upright
            yield return new Tortatia.Products.Agriculture4D.Upright()
            {
                Location = new Point(Width - Tortatia.Products.Agriculture4D.Upright.Width / 2, Tortatia.Products.Agriculture4D.Upright.Depth / 2, 0),
                Orientation = new Orientation(0, 0, 180),
                Height = Height,
                HasFoot = HasFoot,
            };
        }

        /// <summary>
        /// Guards run top to bottom, so a looser case is reached only when the ones above fail.
        /// Below zone 2, Height 96 with TotalHeight 100 gives the 96 layout (three bars). With
        /// TotalHeight 150 it gives the 96Long layout. Height 110 with TotalHeight 200 gives the
        /// four-bar 120 layout, and a Height above 120 gives an empty array.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBars()
        {
            if (SeismicZone < 2)
            {
                switch (Height)
                {
                    case double H when (H <= 24):
                        return GetBoltedTieBarsStandard24();
                    case double H when (H <= 48):
                        return GetBoltedTieBarsStandard48();
                    case double H when (H <= 96 && TotalHeight <= 120):
                        return GetBoltedTieBarsStandard96();
                    case double H when (H <= 96):
                        return GetBoltedTieBarsStandard96Long();
                    case double H when (H <= 120 && TotalHeight <= 168):
                        return GetBoltedTieBarsStandard96Long();
                    case double H when (H <= 120):
                        return GetBoltedTieBarsStandard120();
                    default:
                        return new GrowRakBoltedTieBar[0];
                }
            }
            else
            {
                // At zone 2 or above, the stricter layouts start sooner. Height 96 with
                // TotalHeight 130 already gets four bars, and Height 120 with TotalHeight 220 gets
                // the five-bar 120Long layout.
                switch (Height)
                {
                    case double H when (H <= 24):
                        return GetBoltedTieBarsStandard24();
                    case double H when (H <= 48):
                        return GetBoltedTieBarsStandard48();
                    case double H when (H <= 96 && TotalHeight <= 120):
                        return GetBoltedTieBarsStandard96();
                    case double H when (H <= 96):
                        return GetBoltedTieBarsStandard120();
                    case double H when (H <= 120 && TotalHeight <= 216):
                        return GetBoltedTieBarsStandard120();
                    case double H when (H <= 120):
                        return GetBoltedTieBarsStandard120Long();
                    default:
                        return new GrowRakBoltedTieBar[0];
                }
            }
        }

        /// <summary>
        /// The top bar sits 10.5 below Height, which is lower than the extension frame's 6.5
        /// offset. Height 24 puts it at 13.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsStandard24()
        {
            // Top 
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 5.5 - 5),
            };
        }
        /// <summary>
        /// Places bars at 5.5 and Height minus 10.5, so Height 48 gives 5.5 and 37.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsStandard48()
        {
            // Bottom
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 5.5),
            };

            // Top
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 5.5 - 5),
            };
        }

        /// <summary>
        /// Height 96 gives bars at 5.5, 45.5 and 85.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsStandard96()
        {
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 5.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 45.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 5.5 - 5),
            };
        }

        /// <summary>
        /// Uses the same three-bar pattern with the middle bar raised to 57.5, so Height 110 gives
        /// 5.5, 57.5 and 99.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsStandard96Long()
        {
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 5.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 57.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 5.5 - 5),
            };
        }

        /// <summary>
        /// Four bars with fixed intermediates at 39.5 and 73.5, 34 apart. Height 120 gives 5.5,
        /// 39.5, 73.5 and 109.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsStandard120()
        {
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 5.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 39.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 73.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 5.5 - 5),
            };
        }

        /// <summary>
        /// Five bars with intermediates every 26 from 5.5: 31.5, 57.5 and 83.5. Height 120 puts the
        /// top one at 109.5.
        /// </summary>
        private System.Collections.Generic.IEnumerable<GrowRakBoltedTieBar> GetBoltedTieBarsStandard120Long()
        {
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 5.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 31.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 57.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, 83.5),
            };
            yield return new GrowRakBoltedTieBar()
            {
                Width = Width,
                Location = new Point(0, Agriculture4D.Upright.Depth / 2, Height - 5.5 - 5),
            };
        }

        /// <summary>
        /// IsPreassembled selects exactly one pricing path. The virtual methods let a subclass
        /// change the codes without repeating this dispatch.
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
        /// Adds one line from 4D.131 up to Height 24, 4D.132 up to 48, and 4D.133 or 4D.134 up to
        /// 120 depending on whether TotalHeight is at most 168. For example, Height 100 with
        /// TotalHeight 160 gives 4D.133. These thresholds are not the same as the tie-bar ones, so
        /// the code and the bar layout are chosen separately. A Height above 120 adds nothing.
        /// </summary>
        public virtual void CalculateKnockdown(Tortatia.MoMoney.BOM quote)
        {
            if (SeismicZone < 2)
            {
                switch (Height)
                {
                    case double H when (H <= 24):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.131.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 48):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.132.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120 && TotalHeight <= 168):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.133.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.134.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;

                }
            }
            else
            {
                // At zone 2 or above, 4D.133 is kept only for Height up to 96 with TotalHeight at
                // most 144. Height 96 with TotalHeight 150 and Height 110 with TotalHeight 200
                // both give 4D.134, and Height 110 above 216 gives 4D.135.
                switch (Height)
                {
                    case double H when (H <= 24):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.131.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 48):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.132.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 96 && TotalHeight <= 144):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.133.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 96):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.134.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120 && TotalHeight <= 216):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.134.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.135.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors the knockdown table with the 4D.141 to 4D.145 patterns and the same thresholds,
        /// so Height 110 with TotalHeight 200 below zone 2 gives 4D.144.
        /// </summary>
        public virtual void CalculatePreassembled(Tortatia.MoMoney.BOM quote)
        {
            if (SeismicZone < 2)
            {
                switch (Height)
                {
                    case double H when (H <= 24):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.141.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 48):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.142.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120 && TotalHeight <= 168):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.143.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.144.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                }
            }
            else
            {
                switch (Height)
                {
                    case double H when (H <= 24):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.141.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 48):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.142.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 96 && TotalHeight <= 144):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.143.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 96):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.144.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120 && TotalHeight <= 216):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.144.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                    case double H when (H <= 120):
                        quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("4D.145.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height }), "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                        break;
                }
            }
        }

        /// <summary>
        /// Wraps the callback in Save and Restore, so the colours set here and any translate or
        /// rotate done in the callback stop affecting later drawing. With a null callback only the
        /// state reset happens.
        /// </summary>
        private void Draw(Foundation.Drawing.IDrawer drawer, Action draw)
        {
            drawer.Save();
            drawer.SetColor(Foundation.Drawing.Color4.Black, 0.0);                 // Default No Stroke (The default for the drawer is 1px black)
            drawer.SetBackColor(Foundation.Drawing.Color4.White); // Default White background
            if (draw != null)
            {
                draw.Invoke();
            }
            drawer.Restore();
        }

        /// <summary>
        /// Moves to the frame's X and Y and rotates by its Z orientation before each child draws.
        /// Child locations are frame-relative, which is why the right upright sits at Width.
        /// </summary>
        public override void Draw(Foundation.Drawing.IDrawer drawer)
        {
            Draw(drawer, () =>
            {
                drawer.Translate(Location.X, Location.Y);
                drawer.Rotate(Orientation.Z);
                foreach (Product p in GetChildren())
                {
                    p.Draw(drawer);
                }

            });
        }

        /// <summary>
        /// The front view maps the frame's X and Z onto the page without rotation, and each child
        /// draws its own front view.
        /// </summary>
        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
            Draw(drawer, () =>
           {
               drawer.Translate(Location.X, Location.Z);
               foreach (Product p in GetChildren())
               {
                   p.DrawFront(drawer);
               }
           });
        }

        /// <summary>
        /// The side view shifts only by the frame's Z, so X and Y positions do not move it.
        /// </summary>
        public override void DrawSide(Foundation.Drawing.IDrawer drawer)
        {
            Draw(drawer, () =>
           {
               drawer.Translate(0, Location.Z);
               foreach (Product p in GetChildren())
               {
                   p.DrawSide(drawer);
               }
           });
        }

        /// <summary>
        /// Sets the material from Color and calls Place before the children render, all inside one
        /// Save and Restore pair, so this frame's material and placement do not affect other
        /// products.
        /// </summary>
        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            Foundation.Drawing3D.Drawer3DExtensions.SetMaterial(drawer, MoMoney.ColorChart.GetMaterial(Color));
            Place(drawer);
            foreach (Product p in GetChildren())
            {
                p.Render(drawer);
            }
            drawer.Restore();
        }
    }
}
