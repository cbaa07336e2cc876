/*
 * Defines a raised shelf assembly made of a plain shelf, a periodical display tilted by -31, two
 * base end brackets and a kick strip, with a product code from width and depth.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LPHBA : ShelfAssembly
    {
		public override string GetProduct()
		{
            return BOM.Format("AEPHB.{0:8TH}.{1:8TH}-140L14A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            // These sixth arguments are 3 more than in LSPHA (3.000 vs 0, 2.931 vs -0.069),
            // matching the kick strip's third argument of 3.
            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 3.000f, 0, 0f, 0f));
            Add(new PartReference(new PeriodicalDisplay(), RealWidth, 0, 14f, Depth + 0.0485f, Offset, 2.931f, 0, -31, 0));
            Add(new PartReference(new BaseEndBracket(), 0f, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new BaseEndBracket(), 0f, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
