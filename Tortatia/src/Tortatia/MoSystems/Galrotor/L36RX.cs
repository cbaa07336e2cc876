/*
 * Defines a recessed backstop 3 high rather than a shelf surface. CreateProduct places the LxxRX
 * at y equal to Shelf.Depth with zero depth and height 3, which matches the 3 given to
 * ConfigShelf. The overrides switch off book support, dividers, reference shelf and wire book
 * support, and mark the back as adjustable.
 */
using Foundation.Canvas;
using AlsaRo.Galrotor;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36RX : GalrotorShelf
    {
        public const string ID = "L36RX";

        public L36RX()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "L360RX",
                OldCode = L36RX.ID,
                BaseDescriptionEnglish = "RECESSED SHELF BACKSTOP 3\"H",
                DimDescriptionEnglish = "{0}W",
                BaseDescriptionFrench = "DOSSERET AVEC RETRAIT 3\"H",
                DimDescriptionFrench = "{0}L"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/L36RX.png";
            this.ConfigShelf(L36RX.ID, "RECESSED SHELF BACKSTOP", 3f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            LxxRX lxxRX = new LxxRX();
            // The piece starts at y equal to the shelf depth, so a shelf 12 deep puts it at (0,
            // 12, 0). SetSize then gives it the shelf width, zero depth and height 3.
            lxxRX.SetPosition(0f, this.Shelf.Depth, 0f);
            lxxRX.SetSize(this.Shelf.Width, 0f, 3f);
            return lxxRX;
        }

        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            // This delegates unchanged to the base drawing.
            base.DrawSide(G, X, Y, Width, Depth);
        }

        public override string GetBaseShelf()
        {
            // This literal base shelf ID is shared with L36TTSA, L36UA, L36X, LNB36, LS36A and
            // LS36LPA.
            return "L36BSA";
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        public override bool HasDividerOption()
        {
            return false;
        }

        public override bool HasReferenceShelfOption()
        {
            return false;
        }

        public override bool HasWireBookSupportOption()
        {
            return false;
        }

        public override bool IsAdjustableBack()
        {
            return true;
        }

        protected override void Build()
        {
            this.Part = new LRX();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
