/*
 * Builds one frame piece from child parts and passes every quote and view call to them.
 * GetChildren collects two uprights, the braces and the tie bars; braces and tie bars are picked
 * from tables keyed on the exact Height. CreateBrace and CreateTieBar set each part across the
 * full Width at the uprights' mid-depth and lift it by the foot height when HasFoot is true. The
 * 2D views run through a private helper that saves state, sets black lines and white fills, runs
 * the view and restores. Render sets the color's material before placing the frame. FrameExtension
 * overrides HasFoot, the part number and both tables.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D
{
    public class FrameStandard : Product
    {
        /// <summary>
        /// This equals TieBar.Height, so subtracting it in CreateTieBar turns a tie-bar position
        /// into the bar's bottom edge.
        /// </summary>
        public const double CrossBarHeight = 1.266;

        public const double FirstPost = 6.75;

        public const double Distance = 4.75;

        public double Width { get; set; }

        public double Height { get; set; }

        public string Color { get; set; }

        public virtual bool HasFoot => true;

        /// <summary>
        /// Frame uses this to stack an extension. For example, a 96 piece with a foot starts its
        /// extension at UprightFoot.Height + 96.
        /// </summary>
        public double FullHeight => HasFoot ? UprightFoot.Height + Height : Height;

        public int SecCount { get; set; }

        public FrameStandard()
        {
            SecCount = 2;
        }

        protected IEnumerable<Product> GetChildren()
        {
            // The order is uprights, braces, then tie bars, and each view draws the children in
            // that order. The list is rebuilt on every call, so changes to Width, Height or
            // HasFoot take effect on the next draw.
            var children = new List<Product>();
            children.AddRange(GetUprights());
            children.AddRange(GetBraces());
            children.AddRange(GetTieBars());
            return children;
        }

        protected IEnumerable<Upright> GetUprights()
        {
            // The first upright is centered half an upright width in from the left end. The second
            // is the same distance in from Width and turned 180 degrees about Z so it faces the
            // first. Both take this frame's Height and HasFoot.
            yield return new Upright
            {
                Location = new Point(Upright.Width / 2, Upright.Depth / 2, 0),
                Height = Height,
                HasFoot = HasFoot
            };

            yield return new Upright
            {
                Location = new Point(Width - Upright.Width / 2, Upright.Depth / 2, 0),
                Orientation = new Orientation(0, 0, 180),
                Height = Height,
                HasFoot = HasFoot
            };
        }

        /// <summary>
        /// Adds the foot height only when HasFoot is true, like CreateTieBar.
        /// </summary>
        protected Brace CreateBrace(double position, double height, Brace.AngleEnum angle)
        {
            return new Brace
            {
                Location = new Point(0, Upright.Depth / 2, (HasFoot ? UprightFoot.Height : 0) + position),
                Width = Width,
                Height = height,
                Angle = angle
            };
        }

        protected TieBar CreateTieBar(double position)
        {
            // Tie bars, like braces, skip the foot offset on a frame without a foot.
            var offset = HasFoot ? UprightFoot.Height : 0;

            return new TieBar
            {
                Location = new Point(0, Upright.Depth / 2, offset + position - CrossBarHeight),
                Width = Width
            };
        }

        protected virtual IEnumerable<Brace> GetBraces()
        {
            // Height is a double matched exactly against multiples of 12 from 24 to 120. Any other
            // value, such as 30 or 96.5, gets an empty array, and the frame draws with no braces.
            switch (Height)
            {
                case 24: return GetBracesStandard24();
                case 36: return GetBracesStandard36();
                case 48: return GetBracesStandard48();
                case 60: return GetBracesStandard60();
                case 72: return GetBracesStandard72();
                case 84: return GetBracesStandard84();
                case 96: return GetBracesStandard96();
                case 108: return GetBracesStandard108();
                case 120: return GetBracesStandard120();
            }

            return new Brace[0];
        }

        private IEnumerable<Brace> GetBracesStandard24()
        {
            // A 24 frame has no brace, only tie bars.
            yield break;
        }

        private IEnumerable<Brace> GetBracesStandard36()
        {
            // Standard braces start at 13.352, one lower than the 14.352 in the extension tables;
            // the 36 size is the exception at 13.151.
            yield return CreateBrace(13.151, 12.95, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesStandard48()
        {
            yield return CreateBrace(13.352, 25.145, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesStandard60()
        {
            yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesStandard72()
        {
            yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesStandard84()
        {
            yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesStandard96()
        {
            yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
            // Sizes 96 and above add a second brace that leans the opposite way, about 46 above
            // the first. At 96 it is shorter, 18.634 instead of 30.145.
            yield return CreateBrace(59.218, 18.634, Brace.AngleEnum.Right);
        }

        private IEnumerable<Brace> GetBracesStandard108()
        {
            yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
            yield return CreateBrace(59.352, 30.145, Brace.AngleEnum.Right);
        }

        private IEnumerable<Brace> GetBracesStandard120()
        {
            yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
            yield return CreateBrace(59.352, 30.145, Brace.AngleEnum.Right);
        }

        protected virtual IEnumerable<TieBar> GetTieBars()
        {
            // This uses the same exact-height matching as GetBraces.
            switch (Height)
            {
                case 24: return GetTieBarsStandard24();
                case 36: return GetTieBarsStandard36();
                case 48: return GetTieBarsStandard48();
                case 60: return GetTieBarsStandard60();
                case 72: return GetTieBarsStandard72();
                case 84: return GetTieBarsStandard84();
                case 96: return GetTieBarsStandard96();
                case 108: return GetTieBarsStandard108();
                case 120: return GetTieBarsStandard120();
            }

            return new TieBar[0];
        }

        private IEnumerable<TieBar> GetTieBarsStandard24()
        {
            // Every size starts with a tie bar at 7. Up to 48, the second bar sits one below
            // Height: 23, 35 and 47.
            yield return CreateTieBar(7);
            yield return CreateTieBar(23);
        }

        private IEnumerable<TieBar> GetTieBarsStandard36()
        {
            yield return CreateTieBar(7);
            yield return CreateTieBar(35);
        }

        private IEnumerable<TieBar> GetTieBarsStandard48()
        {
            yield return CreateTieBar(7);
            yield return CreateTieBar(47);
        }

        private IEnumerable<TieBar> GetTieBarsStandard60()
        {
            yield return CreateTieBar(7);
            // Sizes 60 through 84 share bars at 7 and 53. Size 96 adds a third bar at 87 and 108
            // adds one at 99; 120 uses both 99 and 112.
            yield return CreateTieBar(53);
        }

        private IEnumerable<TieBar> GetTieBarsStandard72()
        {
            yield return CreateTieBar(7);
            yield return CreateTieBar(53);
        }

        private IEnumerable<TieBar> GetTieBarsStandard84()
        {
            yield return CreateTieBar(7);
            yield return CreateTieBar(53);
        }

        private IEnumerable<TieBar> GetTieBarsStandard96()
        {
            yield return CreateTieBar(7);
            yield return CreateTieBar(53);
            yield return CreateTieBar(87);
        }

        private IEnumerable<TieBar> GetTieBarsStandard108()
        {
            yield return CreateTieBar(7);
            yield return CreateTieBar(53);
            yield return CreateTieBar(99);
        }

        private IEnumerable<TieBar> GetTieBarsStandard120()
        {
            yield return CreateTieBar(7);
            yield return CreateTieBar(53);
            yield return CreateTieBar(99);
            yield return CreateTieBar(112);
        }

        public override void Calculate(BOM quote)
        {
            // One unit is added to the quote per frame piece, with a part number built from Width
            // and Height.
            var number = BOM.Format("4D.302.{0:8TH}.{1:0000_8TH}", Width, Height);
            quote.AddProduct(1, number, string.Empty, Color, Material.MaterialEnum.Normal);
        }

        /// <summary>
        /// Save before and Restore after keep any translation and rotation applied inside draw from
        /// leaking into the caller's drawer. The black line color and white fill set here are in
        /// effect for all children. A null draw still saves and restores.
        /// </summary>
        private void Draw(IDrawer drawer, System.Action draw)
        {
            drawer.Save();
            
            drawer.SetColor(Color4.Black, 0);
            drawer.SetBackColor(Color4.White);

            if (draw != null)
                draw();

            drawer.Restore();
        }

        public override void Draw(IDrawer drawer)
        {
            Draw(drawer, () =>
            {
                drawer.Translate(Location.X, Location.Y);
                drawer.Rotate(Orientation.Z);

                foreach (Product child in GetChildren())
                    child.Draw(drawer);
            });
        }

        public override void DrawFront(IDrawer drawer)
        {
            Draw(drawer, () =>
            {
                drawer.Translate(Location.X, Location.Z);

                foreach (Product child in GetChildren())
                    child.DrawFront(drawer);
            });
        }

        public override void DrawSide(IDrawer drawer)
        {
            Draw(drawer, () =>
            {
                // In the side view only the height is shifted, so an extension's Location.Z lifts
                // it above the standard piece.
                drawer.Translate(0, Location.Z);

                foreach (Product child in GetChildren())
                    child.DrawSide(drawer);
            });
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();

            // The material is set inside Save and before Place, so it is in effect while the
            // children render and is undone by Restore.
            drawer.SetMaterial(ColorChart.GetMaterial(Color));
            Place(drawer);

            foreach (Product child in GetChildren())
                child.Render(drawer);

            drawer.Restore();
        }
    }
}
