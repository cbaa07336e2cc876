/*
 * Defines a raised universal display tilted by -23 on two base end brackets with a kick strip.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LUD23BSA : ShelfAssembly
    {
		public override string GetProduct()
		{
			return BOM.Format("AEUDB23.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            // Unlike LSUD23A, the display gets Depth and 0.75 as its size and 3 in the sixth
            // argument, the same lift the base-bracket assemblies add elsewhere.
            Add(new PartReference(new UniversalDisplay(), RealWidth, Depth, 0.75f, Depth - 5.2f, Offset , 3, 0, -23, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
