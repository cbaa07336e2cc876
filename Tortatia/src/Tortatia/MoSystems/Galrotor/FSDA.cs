/*
 * Pairs a fixed CD shelf with two end brackets, and builds the product code from the fixed width
 * and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSDA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AESMB.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build() {
            base.Build();

            // The third numeric argument is 0 here, where the slotted and back shelf assemblies
            // pass 0.75.
            Add(new PartReference(new FixedCDShelf(), RealWidth, Depth, 0, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

		}

	}
}
