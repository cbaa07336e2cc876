/*
 * Stacks a back shelf and a shelf at matching 3 and -5.1 values, on base end brackets with a kick
 * strip, and takes its code from the fixed width and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class LBRABSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEBRAB.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

        protected override void Build() {
            base.Build();

            // The back shelf gets a zero depth, and the shelf below gets Depth and 0.75 with the
            // same offsets.
            Add(new PartReference(new BackShelfBRA(), RealWidth, 0, 0, 0, Offset, 3, 0, -5.1f, 0));

            Add(new PartReference(new ShelfBRA(), RealWidth, Depth, 0.75f, 0, Offset, 3, 0, -5.1f, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

            // Kick strip with 3 and Depth - 0.875; a depth of 12 gives 11.125.
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }

	}
}
