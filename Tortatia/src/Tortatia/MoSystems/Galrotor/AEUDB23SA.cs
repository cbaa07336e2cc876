/*
 * Assembles a slotted universal display at base level with two base end brackets and a kick strip,
 * after the base class build, and reports a product code from width and depth.
 */
using Foundation.Drawing3D;

using Tortatia.MoMoney;
using Tortatia.MoParts;

using Utils;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class AEUDB23SA : ShelfAssembly
    {
        public override string GetProduct(){
            return BOM.Format("AEUDB23S.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
        }
        protected override void Build() {
            base.Build();
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, Depth, 0.75f, Depth - 5.2f, Offset, 3f, 0, -23f, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            // The right bracket goes at Width - Offset + 0.375, the same 0.375 as a base end
            // bracket's extrusion thickness.
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3f, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
