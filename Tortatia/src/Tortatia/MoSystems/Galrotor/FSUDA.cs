/*
 * Adds a slotted universal display between two end brackets, and builds the product code from the
 * fixed width and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSUDA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEUDS.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build() {
            base.Build();

            // The display gets 0 for depth and height, and 6.611 with -35 in later slots.
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, 0, 0, 6.611f, Offset, 0, 0, -35, 0));

            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

		}

	}
}
