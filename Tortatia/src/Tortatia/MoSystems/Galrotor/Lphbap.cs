/*
 * Defines the same part layout as LPHBA, namely a plain shelf, a periodical display, two base end
 * brackets and a kick strip, under a product code ending in 140PA.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LPHBAP : ShelfAssembly
    {
		public override string GetProduct()
		{
            // Build matches LPHBA argument for argument, so only this product code tells the two
            // apart.
            return BOM.Format("AEPHB.{0:8TH}.{1:8TH}-140PA", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 3.000f, 0, 0, 0));
            Add(new PartReference(new PeriodicalDisplay(), RealWidth, 0, 14f, Depth + 0.0485f, Offset, 2.931f, 0, -31, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
