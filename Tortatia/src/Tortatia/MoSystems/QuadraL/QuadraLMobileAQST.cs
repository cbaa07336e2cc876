/*
 * Adds one QuadraL mobile shelf to a bill of materials, coded by a fixed prefix plus the shelf's
 * width and depth passed through GenericService.Fix, together with the section's installation code
 * and the system's shelving colour.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.MoSystems.SmartShelf;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLMobileAQST : QSTSmartShelfShelf
    {
        public override void Calculate(BOM BOM, Section Section)
        {
            BOM.AddProduct(
                1,
                this.ProductCode(),
                this.GetInstallationCode(Section),
                this.System.GetShelvingColor(),
                MaterialEnum.Normal);
        }

        protected override string ProductCode()
        {
            return
                string.Format("66.722.306/{0}.{1}", GenericService.Fix(Shelf.Width), GenericService.Fix(Shelf.Depth));
        }
    }
}
