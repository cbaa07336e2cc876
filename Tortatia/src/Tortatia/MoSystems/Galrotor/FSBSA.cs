/*
 * Adds a slotted shelf, two base end brackets and a kick strip, and derives the product code from
 * the fixed width and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSBSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEFSBS5.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build() {
            base.Build();

            // This shelf passes 0.472, 3.021 and -5.1 in slots that FSA leaves at zero.
            Add(new PartReference(new SlottedShelf(), RealWidth, Depth, 0.75f, 0.472f, Offset, 3.021f, 0, -5.1f, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

            // The kick strip takes 4 in its third slot and Depth - 0.875 in its fourth, so a depth
            // of 12 gives 11.125.
            Add(new PartReference(new KickStrip(), RealWidth, 0, 4, Depth - 0.875f, Offset, 0, 0, 0, 0));

		}

	}
}
