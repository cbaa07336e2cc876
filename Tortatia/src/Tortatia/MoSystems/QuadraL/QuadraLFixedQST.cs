/*
 * For a fixed QuadraL shelf, adds one product to the bill of materials in the shelving colour,
 * with a code built from the shelf's width and depth.
 */
using Tortatia.MoDesigner.WinForms;
using Tortatia.Products.Shared;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.MoSystems.SmartShelf;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLFixedQST : QSTSmartShelfShelf
    {
        public override void Calculate(BOM BOM, Section Section)
        {
            BOM.AddProduct(1, ProductCode(), GetInstallationCode(Section), System.GetShelvingColor(), MaterialEnum.Normal);
        }

        protected override string ProductCode()
        {
            // Width and depth pass through Fix before being put into the fixed code pattern.
            return string.Format("66.722.305/{0}.{1}", Utils.Core.GenericService.Fix(Shelf.Width), Utils.Core.GenericService.Fix(Shelf.Depth));
        }
    }
}
