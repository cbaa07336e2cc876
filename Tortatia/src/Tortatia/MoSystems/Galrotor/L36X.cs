/*
 * Defines the adjustable backstop, a piece 3 high with no detailed description. CreateProduct
 * positions the LxxX at y equal to Shelf.Depth and sizes it to the shelf width, zero depth and
 * height 3. The overrides disable book support, dividers, reference shelf and wire book support,
 * mark the back as adjustable and report zero linear feet.
 */
using Foundation.Canvas;
using AlsaRo.Galrotor;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36X : GalrotorShelf
    {
        public const string ID = "L36X";

        public L36X()
        {
            ImageLink = "Tortatia/Resources/Shelves/L36X.png";
            ConfigShelf(ID, "ADJUSTABLE BACKSTOP", 3f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            LxxX lxx = new LxxX();
            lxx.SetPosition(0f, Shelf.Depth, 0f);
            lxx.SetSize(Shelf.Width, 0f, 3f);
            return lxx;
        }

        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            // This calls the base drawing unchanged.
            base.DrawSide(G, X, Y, Width, Depth);
        }

        public override string GetBaseShelf()
        {
            return "L36BSA";
        }

        public override float GetLinearFeet(float width)
        {
            // This returns 0 whatever width is passed.
            return 0f;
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
            Part = new LX();
            Part.SetSize(Shelf.Width, Shelf.Depth, 0f);
        }
    }
}
