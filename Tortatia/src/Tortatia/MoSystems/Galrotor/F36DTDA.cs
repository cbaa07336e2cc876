/*
 * Models a sliding drawer with two trays that serves as its own part and its own product. The
 * constructor sets Part to this object, and CreateProduct returns this object. Build rebuilds the
 * part references each time: a plain shelf, two sliding drawers and two end brackets. Calculate
 * and Render both reach Build, through BuildAll(section) and BuildAll(). Quoting adds one drawer
 * line and then, through a private overload, two divider lines per divider count.
 * CreateDefaultDrawing assembles a separate 2D drawing, while DrawFront and DrawSide project a
 * fresh 3D render.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using AlsaRo.Galrotor;
using ProductsNET;
using System.Collections.Generic;
using DrawingNET;
using Drawing = DrawingNET.Drawing;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36DTDA : GalrotorShelf, IPartAssembly, IProduct2
    {
        #region Constructor

        public const string Id = "F36DTDA";

        public F36DTDA()
        {
            // Pointing Part at this object makes the base code's reads and writes of Part, such as
            // PartInstall and PartColor, act on the drawer itself.
            Part = this;

            ImageLink = "Tortatia/Resources/Shelves/F36DTDA.png";
            ConfigShelf(Id, "SLIDING DRAWER WITH TWO TRAYS", 0.75f, false);
        }

        #endregion Constructor
        #region Quote Method

        public override void Calculate(BOM quote, Section section)
        {
            // Builds with the section before the product line reads Part's install code and color.
            // The private divider overload then uses the same color.
            BuildAll(section);
            quote.AddProduct(1, ProductCode(), Part.PartInstall, Part.PartColor, Material.MaterialEnum.Normal);
            CalculateDividers(quote);
        }

        /// <summary>
        /// Empty, so any divider quoting that goes through this signature adds nothing. The
        /// drawer's dividers are quoted by the private single-argument overload instead.
        /// </summary>
        public override void CalculateDividers(BOM quote, Tortatia.Products.Shared.Shelf shelf, float depth, float height, string install, string color)
        {
        }

        public Drawing CreateDefaultDrawing()
        {
            var drawing = new Drawing();
            var numberOfDividers = GetDividerCount();

            // Both drawers get the shelf width and depth, and the brackets get zero width. The
            // drawers are placed at GetLeftOffset() with the values 0.75 and 3.75. The bracket
            // named leftFixedSlider goes at GetRightOffset(), and the other bracket at
            // GetLeftOffset() minus its own width.
            var rightFixedSlider = new AlsaRo.Galrotor.EndBracket();
            var leftFixedSlider = new AlsaRo.Galrotor.EndBracket();
            var rightSlidingDrawer = new AlsaRo.Galrotor.SlidingDrawer(numberOfDividers);
            var leftSlidingDrawer = new AlsaRo.Galrotor.SlidingDrawer(numberOfDividers);

            rightSlidingDrawer.SetSize(GetShelfWidth(), Depth);
            leftSlidingDrawer.SetSize(GetShelfWidth(), Depth);

            rightFixedSlider.SetSize(0, Depth);
            leftFixedSlider.SetSize(0, Depth);

            drawing.AddDrawing(leftFixedSlider.CreateDefaultDrawing(), GetRightOffset(), 0, 0);
            drawing.AddDrawing(rightSlidingDrawer.CreateDefaultDrawing(), GetLeftOffset(), 0, 0.75f);
            drawing.AddDrawing(leftSlidingDrawer.CreateDefaultDrawing(), GetLeftOffset(), 0, 3.75f);
            drawing.AddDrawing(rightFixedSlider.CreateDefaultDrawing(), GetLeftOffset() - rightFixedSlider.Width, 0, 0);

            return drawing;
        }

        public override IProduct2 CreateProduct()
        {
            // Copies the shelf width and depth onto itself with height 0 and returns itself, so
            // the quoted product and the rendered part are one object.
            Width = Shelf.Width;
            Depth = Shelf.Depth;
            Height = 0;
            return this;
        }

        public void DrawFront(Foundation.Canvas.IGraphics2D drawer, float x, float y)
        {
            var g3d = new Foundation.Drawing3D.OrthoGraphics3D(drawer);
            // Render rebuilds every reference before projecting. The Save, Translate and Restore
            // calls keep the x, y offset from leaking into later drawing on the same canvas.
            Render(g3d);

            drawer.Save();
            drawer.Translate(x, y);
            g3d.DrawFront();
            drawer.Restore();
        }

        public void DrawSide(Foundation.Canvas.IGraphics2D drawer, float x, float y)
        {
            var g3d = new Foundation.Drawing3D.OrthoGraphics3D(drawer);
            Render(g3d);

            drawer.Save();
            drawer.Translate(x, y);
            g3d.DrawSide();
            drawer.Restore();

            var numberOfDividers = GetDividerCount();
            // Divider outlines are drawn over the side view at y + 1.25 and y + 4.25, one set for
            // each of the two drawers, 3 apart.
            DrawSideDrawerDividers(drawer, x, y + 1.25f, numberOfDividers);
            DrawSideDrawerDividers(drawer, x, y + 1.25f + 3, numberOfDividers);
        }

        public override string GetBaseShelf()
        {
            return "F36BSA";
        }

        public override Dictionary<string, string> GetDividerOptions()
        {
            return new Dictionary<string, string>()
            {
                { "2", "AETNA DRAWER DIVIDER 9 5/8\" X 2\"H PER SLIDER DRAWER" }
            };
        }

        public override string GetProduct()
        {
            // With a shelf width of 36 and a depth of 12, this gives F3612DTDA. The 00 format pads
            // a depth of 9 to 09.
            return $"F{Shelf.Width:00}{Depth:00}DTDA";
        }

        public override bool HasDividerOption()
        {
            return true;
        }
        #endregion Quote Method
        #region Display Method

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            // The kick strip material is set before the rebuild, and then each part reference
            // renders itself into the drawer.
            SetCurrentKickStripMaterial();
            BuildAll();
            foreach (var reference in PartReferences)
            {
                reference.Render(drawer);
            }
        }

        protected override float BackHeight()
        {
            return 4.5f;
        }

        protected override void Build()
        {
            SetSize(Shelf.Width, Shelf.Depth);

            // The usable width is 11/16 narrower than the shelf, split evenly on both sides. For a
            // width of 36 that gives 35.3125 and a margin of 0.34375.
            var shelfWidth = Width - 11f / 16f;
            var sideMargin = (Width - shelfWidth) / 2;
            var numberOfDividers = GetDividerCount();

            // Clear is needed because Build runs on every Render and Calculate; without it the
            // references would pile up.
            Clear();
            Add(new PartReference(new PlainShelf(), shelfWidth, Depth, 3f / 4f, 0, sideMargin, 0));
            // The two drawers differ only in the last argument, 1 versus 3.75.
            Add(new PartReference(new SlidingDrawer(numberOfDividers), shelfWidth, Depth, 0, 0, sideMargin, 1));
            Add(new PartReference(new SlidingDrawer(numberOfDividers), shelfWidth, Depth, 0, 0, sideMargin, 3.75f));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, sideMargin, 0));
            // The second bracket sits at the width minus the margin plus 3/8. For a width of 36
            // that is 36.03125.
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - sideMargin + 3f / 8f, 0));
        }

        protected override void BuildAll()
        {
            Build();
            // The install code always comes from GetInstallationCode(null). The color is only
            // updated when System is set, otherwise the previous color stays.
            Part.PartInstall = GetInstallationCode(null);
            if (System != null)
            {
                Part.PartColor = System.GetShelvingColor();
            }
        }
        #endregion Display Method
        #region Methods

        private void CalculateDividers(BOM quote)
        {
            var count = GetDividerCount();
            // With no dividers, no divider line is added at all.
            if (count == 0)
            {
                return;
            }
            var divider = GetDividerProduct();
            // The count is doubled because each of the two drawers gets the full set of dividers.
            // The install code is left empty.
            quote.AddProduct(count * 2, divider, "", Part.PartColor, Material.MaterialEnum.Normal);
        }

        private string GetDividerProduct()
        {
            // The code is built from the depth minus 1.375, so a depth of 12 passes 10.625 to
            // BOM.Format's 8TH specifier.
            return BOM.Format("19.260.505.{0:8TH}.020", Shelf.Depth - 1.375f);
        }

        #endregion Methods
    }
}
