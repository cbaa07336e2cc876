/*
 * Assembles a slotted display shelf in one or two tiers, chosen by FSMSA.IsDoubleTier on the
 * depth, and adds a kick strip in either case after the base class build. Its product code carries
 * width and depth.
 */
using Foundation.Drawing3D;

using Tortatia.MoMoney;
using Tortatia.MoParts;

using Utils;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FMSBA : ShelfAssembly
    {
        public override string GetProduct(){
            return BOM.Format("AEMSB.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
        }
        protected override void Build() {
            base.Build();
            // Tier parts go in before the kick strip; each branch adds its own pair of end
            // brackets.
            if (FSMSA.IsDoubleTier(Depth)) BuildDoubleTier();
            else BuildSingleTier();
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3f, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
        protected void BuildDoubleTier() {
            // The two displays differ in the fifth and sixth values, 9.35 and 4 versus 2.2 and
            // 11.6.
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, 0, 0, 9.35f, Offset, 4, 0, -11, 0));
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, 0, 0, 2.2f, Offset, 11.6f, 0, -11, 0));
            Add(new PartReference(new DoubleTierEndBracket(), 0, Depth, 0, 0, Offset, 3, 0, 0, 0));
            Add(new PartReference(new DoubleTierEndBracket(), 0, Depth, 0, 0, Width - Offset + 0.375f, 3, 0, 0, 0));
        }
        protected void BuildSingleTier() {
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, 0, 0, 2.2f, Offset, 3, 0, -11, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
