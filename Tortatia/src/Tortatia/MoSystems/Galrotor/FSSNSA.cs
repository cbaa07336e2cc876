/*
 * Puts a shelf with a back on two plain end brackets, and formats the code from the fixed width
 * and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSSNSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEFSNSS5.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build() {
            base.Build();

            // Its arguments match FSSA's slotted shelf exactly; only the part type differs.
            Add(new PartReference(new ShelfWithBack(), RealWidth, Depth, 0.75f, 0.472f, Offset, 0.021f, 0, -5.1f, 0));

            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

		}

	}
}
