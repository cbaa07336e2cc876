/*
 * Describes a shelf assembly of one slotted universal display hung between two end brackets, and
 * names it in the bill of materials by a code carrying its width and depth.
 */
using Foundation.Drawing3D;

using Tortatia.MoMoney;
using Tortatia.MoParts;

using Utils;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class AEUD23SA : ShelfAssembly
    {
        public override string GetProduct(){
            return BOM.Format("AEUD23S.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
        }
        protected override void Build() {
            // Base build runs first, so its parts precede these.
            base.Build();
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, 0, 0, Depth - 5.2f, Offset, 0, 0, -23f, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
