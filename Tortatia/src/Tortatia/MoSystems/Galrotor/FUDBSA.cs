/*
 * Adds a slotted universal display on base end brackets with a kick strip, and formats the product
 * code from the fixed width and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FUDBSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEUDSB.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

        protected override void Build() {
            base.Build();

            // Unlike FSUDA, this passes Depth, 0.75 and 3 while keeping 6.611 and -35.
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, Depth, 0.75f, 6.611f, Offset, 3, 0, -35, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

            // The kick strip takes Depth - 0.875, so a depth of 12 gives 11.125.
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
		}

	}
}
