/*
 * Assembles a fixed CD shelf between two end brackets after the base class build; its product code
 * puts width and depth between a leading F and a trailing FDA.
 */
using Foundation.Drawing3D;

using Tortatia.MoMoney;
using Tortatia.MoParts;

using Utils;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class FFDA : ShelfAssembly
    {
        public override string GetProduct(){
            return BOM.Format("F{0:8TH}.{1:8TH}FDA", GenericService.Fix(Width), GenericService.Fix(Depth));
        }
        protected override void Build() {
            base.Build();
            Add(new PartReference(new FixedCDShelf(), RealWidth, Depth, 0, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
