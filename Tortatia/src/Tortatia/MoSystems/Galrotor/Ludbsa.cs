/*
 * Defines a raised universal display tilted by -35 on two base end brackets with a kick strip.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LUDBSA : ShelfAssembly
    {
        public override string GetProduct()
		{ 
            return BOM.Format("AEUDB.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();
            
            // The display's second argument is a fixed 9 rather than Depth as in LUD23BSA, so that
            // size does not follow the assembly's depth.
            Add(new PartReference(new UniversalDisplay(), RealWidth, 9f, 0.75f, Depth - 3.75f, Offset, 3, 0, -35, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
