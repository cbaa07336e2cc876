/*
 * Sliding comic book box kit, configured entirely through the generic sliding tray drawer base.
 * Its base shelf is the AESCBBA base-kit type. Its product code fills the code template with the
 * floored shelf width and depth, and it offers no dividers.
 */
using Foundation.Canvas;
using Tortatia.MoDesigner;
using Tortatia.MoSystems.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class SlidingTrayAESCBADrawerShelf : GenericSlidingBDTrayDrawerShelf
    {
        public const string Id = "AESCBA";

        public SlidingTrayAESCBADrawerShelf()
        {
            PrivateShortName = Id;
            PrivateName = "AETNA SLIDING COMIC BOOK BOX KIT";
            PrivateDescription = "AETNA SLIDING COMIC BOOK BOX KIT";
            PrivateProductCode = "AESCB.{0:8TH}.{1:8TH}A";

            CodeName = Id;
            IsGalrotor = true;
        }

        public override string GetBaseShelf()
        {
            // This matches SlidingTrayAESCBBADrawerShelf.Id.
            return "AESCBBA";
        }

        public override bool HasDividerOption()
        {
            return false;
        }

        protected override string ProductCode()
        {
            // The floor runs before formatting, so for example a 36.5 by 14.9 shelf formats the
            // arguments 36 and 14.
            return MoMoney.BOM.Format(PrivateProductCode, Utils.Core.MathService.Floor(Shelf.Width), Utils.Core.MathService.Floor(Shelf.Depth));
        }
    }
}
