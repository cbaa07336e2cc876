/*
 * Defines the multi-tier shelf with no detailed description, only an image and shelf settings with
 * 0.75 passed to ConfigShelf. CreateProduct makes an LxxTTSA product and Build an LTTSA part, both
 * sized from the current Shelf width and depth, and GetBaseShelf returns "L36BSA".
 */
using AlsaRo.Galrotor;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36TTSA : GalrotorShelf
    {
        public const string ID = "L36TTSA";

        public L36TTSA()
        {
            ImageLink = "Tortatia/Resources/Shelves/L36TTSA.png";
            ConfigShelf(ID, "MULTI-TIER SHELF", 0.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LxxTTSA>(Shelf.Width, Shelf.Depth, 0f);
        }

        public override string GetBaseShelf()
        {
            return "L36BSA";
        }

        protected override void Build()
        {
            Part = new LTTSA();
            Part.SetSize(Shelf.Width, Shelf.Depth, 0f);
        }
    }
}
