/*
 * Defines an assembly of a fixed periodical display tilted by -33, two fixed base end brackets and
 * a kick strip, with no shelf part, and names its product from width and depth.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LPFBA : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEPFB.{0:8TH}.{1:8TH}.10A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            // Runs the inherited build step before appending this assembly's own part references.
            base.Build();

            Add(new PartReference(new FixedPeriodicalDisplay(), RealWidth, 0, 10, Depth - 0.300f, Offset, 3.000f, 0, -33, 0));
            Add(new PartReference(new FixedBaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            // The right bracket differs from the left only in the fifth argument: Width - Offset +
            // 0.375 instead of Offset.
            Add(new PartReference(new FixedBaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
