/*
 * Defines a sliding drawer shelf that acts as its own part and its own product, since the
 * constructor sets Part to this and CreateProduct returns this. Build lays out four part
 * references: a plain shelf, the drawer and two end brackets. BuildAll then stamps the
 * installation code and, when a system is attached, the shelving color onto this object. Calculate
 * adds the shelf line and then a divider line. Render and the two 2D draw methods all rebuild the
 * layout before drawing, so the drawn shape follows the current Shelf width and depth.
 */
using System.Drawing;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36STDA : GalrotorShelf, Tortatia.MoParts.IPartAssembly, Tortatia.MoParts.IPart, ProductsNET.IProduct2
    {
        public const string Id = "F36STDA";

        public F36STDA()
        {
            // Part must point at this object before ConfigShelf and any later call that reads
            // Part.PartInstall or Part.PartColor.
            Part = this;
            ImageLink = "Tortatia/Resources/Shelves/F36STDA.png";
            ConfigShelf(Id, "SLIDING DRAWER WITH SINGLE TRAY", 0.75f, false);
        }

        public override void Calculate(Tortatia.MoMoney.BOM quote, Tortatia.Products.Shared.Section section)
        {
            // BuildAll has to run first, because it fills in the install and color that the
            // product line and the divider line both read.
            BuildAll(section);
            quote.AddProduct(1, ProductCode(), Part.PartInstall, Part.PartColor, Tortatia.MoMoney.Material.MaterialEnum.Normal);
            // Calls the private one-argument overload. The six-argument override is left empty, so
            // dividers are priced only through this call.
            CalculateDividers(quote);
        }

        public override void CalculateDividers(Tortatia.MoMoney.BOM quote, Tortatia.Products.Shared.Shelf shelf, float depth, float height, string install, string color)
        {
        }

        /// <summary>
        /// Lays out a standalone drawing: the front bracket at the right offset, the tray at the
        /// left offset raised 0.75 on the last axis, and the back bracket placed one bracket width
        /// to the left of the left offset.
        /// </summary>
        public DrawingNET.Drawing CreateDefaultDrawing()
        {
            var drawing = new DrawingNET.Drawing();

            var count = GetDividerCount();
            var back = new AlsaRo.Galrotor.EndBracket();
            var front = new AlsaRo.Galrotor.EndBracket();
            var tray = new AlsaRo.Galrotor.SlidingDrawer(count);

            // The brackets get zero width, so each one takes its width from its own drawing, which
            // is read back through back.Size.Width.
            tray.SetSize(GetShelfWidth(), Depth, 0);
            back.SetSize(0, Depth, 0);
            front.SetSize(0, Depth, 0);

            drawing.AddDrawing(front.CreateDefaultDrawing(), GetRightOffset(), 0, 0);
            drawing.AddDrawing(tray.CreateDefaultDrawing(), GetLeftOffset(), 0, 0.75f);
            drawing.AddDrawing(back.CreateDefaultDrawing(), GetLeftOffset() - back.Size.Width, 0, 0);

            return drawing;
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            // Copies the current Shelf width and depth onto this object and zeroes the height,
            // then hands back this object as the product instead of a new one.
            Width = Shelf.Width;
            Depth = Shelf.Depth;
            Height = 0;
            return this;
        }

        public void DrawFront(Foundation.Canvas.IGraphics2D drawer, float x, float y)
        {
            var d = new Foundation.Drawing3D.OrthoGraphics3D(drawer);

            // Render fills the 3D recorder before the translation, so only projecting the result
            // is shifted to (x, y).
            Render(d);

            drawer.Save();
            drawer.Translate(x, y);

            d.DrawFront();

            // Restore undoes the Translate, so the caller's canvas state is unchanged after the
            // call.
            drawer.Restore();
        }

        public void DrawSide(Foundation.Canvas.IGraphics2D drawer, float x, float y)
        {
            var d = new Foundation.Drawing3D.OrthoGraphics3D(drawer);
            Render(d);

            drawer.Save();
            drawer.Translate(x, y);

            d.DrawSide();

            drawer.Restore();

            var n = GetDividerCount();
            // The dividers are drawn after Restore, so they use the caller's own coordinates,
            // offset by 1.25 down from y, not the translated origin.
            DrawSideDrawerDividers(drawer, x, y + 1.25f, n);
        }

        public override string GetBaseShelf()
        {
            return "F36BSA";
        }

        public override System.Collections.Generic.Dictionary<string, string> GetDividerOptions()
        {
            return new System.Collections.Generic.Dictionary<string, string>
            {
                ["2"] = "AETNA DRAWER DIVIDER 9 5/8\" X 2\"H"
            };
        }

        public override string GetProduct()
        {
            // Pads width and depth to two whole digits. For example, width 36 and depth 12 give
            // "F3612STDA".
            return $"F{Shelf.Width:00}{Depth:00}STDA";
        }

        public override bool HasDividerOption()
        {
            return true;
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            // Sets the kick strip material and rebuilds every reference before drawing, so each
            // render shows the current size.
            SetCurrentKickStripMaterial();
            BuildAll();
            foreach (var part in PartReferences)
            {
                part.Render(drawer);
            }
        }

        protected override float BackHeight()
        {
            return 4.5f;
        }

        protected override void Build()
        {
            SetSize(Shelf.Width, Shelf.Depth, 0);
            // Narrows the tray by 11/16 and centers it. With a width of 36, w is 35.3125 and x is
            // 0.34375, which leaves an equal margin on each side.
            var w = Width - 11/16f;
            var x = (Width - w)/2;
            var count = GetDividerCount();

            // Clear is needed because Build runs on every render and every calculation, and
            // without it the references would pile up.
            Clear();
            Add(new MoParts.PartReference(new PlainShelf(), w, Depth, 0.75f, 0, x, 0, 0, 0, 0));
            Add(new MoParts.PartReference(new SlidingDrawer(count), w, Depth, 0, 0, x, 1, 0, 0, 0));
            Add(new MoParts.PartReference(new EndBracket(), 0, Depth, 6, 0, x, 0, 0, 0, 0));
            // This is (Width - x) + 3/8, with 3/8 added after the subtraction. With a width of 36
            // it gives 36.03125.
            Add(new MoParts.PartReference(new EndBracket(), 0, Depth, 6, 0, Width - x+3/8f, 0, 0, 0, 0));
        }

        protected override void BuildAll()
        {
            Build();
            Part.PartInstall = GetInstallationCode(null);
            // When no system is attached, PartColor keeps its previous value.
            if(System != null)
                Part.PartColor = System.GetShelvingColor();
        }

        private void CalculateDividers(Tortatia.MoMoney.BOM quote)
        {
            var count = GetDividerCount();
            // With no dividers selected, no divider line is added to the quote.
            if (count == 0)
            {
                return;
            }

            var product = GetDividerProduct();
            quote.AddProduct(count, product, "", Part.PartColor, Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        private string GetDividerProduct()
        {
            // The divider size is the shelf depth less 1.375, and BOM.Format's 8TH specifier turns
            // it into the code. For example, a depth of 12 passes in 10.625.
            return Tortatia.MoMoney.BOM.Format("19.260.505.{0:8TH}.020", Shelf.Depth - 1.375f);
        }
    }
}
