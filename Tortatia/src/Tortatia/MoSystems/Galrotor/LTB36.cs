/*
 * Work-shelf bracket kit: it fixes a 0.75 thickness, builds an LTB part at the shelf's width and
 * depth, and reports L36BSA as its base shelf.
 */
namespace Tortatia.MoSystems.Galrotor
{
    public class LTB36 : GalrotorShelf
    {
        public const string ID = "LTB36";

        public LTB36()
        {
            ImageLink = "Tortatia/Resources/Shelves/LTB19.png";

            ConfigShelf(ID, Name: "WORK SHELF BRACKETS", Thickness: 0.75f);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LTBxx>(Shelf.Width, Shelf.Depth);
        }

        public override string GetBaseShelf()
        {
            return "L36BSA";
        }

        protected override void Build()
        {
            Part = new LTB();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }
    }
}
