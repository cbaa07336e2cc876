/*
 * Top shelf for the mobile A SmartGlide carriage. Calculate adds one product whose code is built
 * from the shelf's width and depth. It uses the section's installation code and the system's
 * shelving color.
 */
using Tortatia.MoMoney;
using Tortatia.MoSystems.SmartShelf;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideTopMobileA : QSTSmartShelfShelf
    {
        public const string Id = "SmartGlide.TopMobileA";

        public override void Calculate(BOM BOM, Section Section)
        {
            BOM.AddProduct(1, ProductCode(), GetInstallationCode(Section), System.GetShelvingColor());
        }

        protected override string ProductCode()
        {
            return BOM.Format("SSPL.413.{0:8TH}.{1:8TH}", Shelf.Width, Shelf.Depth);
        }
    }
}
