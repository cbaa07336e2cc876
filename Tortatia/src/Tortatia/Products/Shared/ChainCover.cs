/*
 * Adds one chain-cover product to the bill of materials per qualifying frame section of a mobile
 * SmartShelf or Hybria carriage that has shelving. The first section is always checked, and the
 * last is checked too under dual access. A section qualifies only when it has a single frame whose
 * closure panel is 0.
 */
using Tortatia.MoMoney;

namespace Tortatia.Products.Shared
{
    public class ChainCover
    {
        public static void Calculate(BOM BOM, Carriage carriage, string product)
        {
            if (!carriage.IsMobile) return;

            if (carriage.ShelvingId != "SmartShelf" && carriage.ShelvingId != "Hybria") return;

            if (carriage.HasNoShelving()) return;

            Calculate(BOM, FrameService.Build(carriage).First, product);

            // The frames are built again here instead of reusing the first result.
            if (carriage.System.GeneralOption.DualAccess)
                Calculate(BOM, FrameService.Build(carriage).Last, product);
        }

        private static void Calculate(BOM BOM, FrameSection frameSection, string product)
        {
            if (frameSection.Frames.Count > 1) return;

            if (frameSection.Frames[0].ClosurePanel == 0)
            {
                BOM.AddProduct(1, product, "", "", Material.MaterialEnum.Normal);
            }
        }
    }
}
