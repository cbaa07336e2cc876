/*
 * Defines the industrial drawer without slots. Its bill of materials holds one drawer, in the
 * shelving color with no installation code, coded from drawer height, width and depth.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using ProductsNET;

namespace Tortatia.MoSystems.SmartShelf
{
    public class ID100DrawerShelf : IDDrawerShelf
    {
        #region Propriétés et Constructeur

        public const string ID = "ID100";

        public ID100DrawerShelf()
        {
            PrivateName = "INDUSTRIAL DRAWER 400LBS NO SLOT NO KEY";
            PrivateShortName = ID;
            PrivateDescription = "INDUSTRIAL DRAWER 400LBS NO SLOT NO KEY";
            ImageLink = "Tortatia/Resources/Shelves/ID100.png";
            // Offset and thickness are zero; all other behavior comes from IDDrawerShelf.
            PrivatePositionOffset = 0f;
            PrivateThickness = 0f;
        }


        #endregion

        #region Méthodes
        public override void Calculate(BOM BOM, Section Section)
        {
            string color = Section.GetSystem().GetShelvingColor();
            BOM.AddProduct(1, ProductCode(), "", color, MaterialEnum.Normal);
        }

        protected override string ProductCode()
        {
            // Drawer height uses a two-digit pattern, and width and depth use the 8TH pattern, in
            // that order.
            return ProductAPI.Format(
                 "ID.100.{0:00}.{1:8TH}.{2:8TH}",
                 Shelf.DrawerHeight,
                 Shelf.Width,
                 Shelf.Depth
                 );
        }
        #endregion
    }
} // Tortatia.MoSystems.SmartShelf
