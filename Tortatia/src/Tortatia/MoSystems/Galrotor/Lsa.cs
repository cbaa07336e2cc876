/*
 * Defines the basic shelf assembly, a plain shelf between two end brackets, with a product code
 * from width and depth.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSA : ShelfAssembly
    {
		public override string GetProduct()
		{
            return BOM.Format("AELS.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0f, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            // The mirrored bracket uses Width - Offset + 0.375 as its fifth argument where the
            // left one uses Offset. All its other arguments match.
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
