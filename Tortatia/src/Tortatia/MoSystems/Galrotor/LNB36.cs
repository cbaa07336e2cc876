/*
 * Defines the newspaper rack with an image and shelf settings, passing 0.75 to ConfigShelf and
 * setting no detailed description. CreateProduct makes an LNBxx product and Build an LNB part,
 * both sized from the current Shelf width and depth, with "L36BSA" as the base shelf.
 */
namespace Tortatia.MoSystems.Galrotor
{
    public class LNB36 : GalrotorShelf
    {
        public const string ID = "LNB36";

        public LNB36()
        {
            ImageLink = "Tortatia/Resources/Shelves/LNB36.png";
            ConfigShelf(ID, "NEWSPAPER RACK", 0.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LNBxx>(Shelf.Width, Shelf.Depth, 0f);
        }

        public override string GetBaseShelf()
        {
            return "L36BSA";
        }

        protected override void Build()
        {
            Part = new LNB();
            Part.SetSize(Shelf.Width, Shelf.Depth, 0f);
        }
    }
}
