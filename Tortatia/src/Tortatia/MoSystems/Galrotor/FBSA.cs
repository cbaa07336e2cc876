/*
 * Assembles a slotted shelf on two base end brackets with a kick strip, added after the base class
 * build, and names it by a code from width and depth.
 */
using Foundation.Drawing3D;

using Tortatia.MoMoney;
using Tortatia.MoParts;

using Utils;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FBSA : ShelfAssembly
    {
        public override string GetProduct(){
            return BOM.Format("AEFSB.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
        }
        protected override void Build() {
            base.Build();
            Add(new PartReference(new SlottedShelf(), RealWidth, Depth, 0.75f, 0, Offset, 3, 0, 0, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            // The 0.375 added here equals BaseEndBracket.BRACKET_WIDTH.
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3f, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
