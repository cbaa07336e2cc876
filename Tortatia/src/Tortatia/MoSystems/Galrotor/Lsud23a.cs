/*
 * Defines a universal display tilted by -23 between two end brackets, with no shelf part.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSUD23A : ShelfAssembly
    {
		public override string GetProduct()
		{
            return BOM.Format("AEUD23.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            // The display is set to Depth - 5.2 with zero depth and height arguments; LSUDA
            // instead uses Depth - 3.75 and -35.
            Add(new PartReference(new UniversalDisplay(), RealWidth, 0f, 0, Depth - 5.2f, Offset, 0, 0, -23, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
