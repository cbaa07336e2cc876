/*
 * Describes one shelf assembly. GetProduct turns the fixed width and depth into a product code,
 * and Build adds a slotted shelf between a pair of end brackets.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEFS.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build() {
			base.Build();

            Add(new PartReference(new SlottedShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            // The right bracket takes (Width - Offset) + 0.375 in the slot where the left one
            // takes Offset; Width 36 and Offset 0.5 give 35.875.
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

		}

	}
}
