/*
 * Adds a fixed CD shelf with two base end brackets and a kick strip, and formats the product code
 * from the fixed width and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSDBSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AESMBB.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build() {
            base.Build();

            // Unlike FSDA, the shelf passes 3 in the sixth slot, the same value the base
            // assemblies use.
            Add(new PartReference(new FixedCDShelf(), RealWidth, Depth, 0, 0, Offset, 3, 0, 0, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

            // Passes 3 where FSBSA passes 4, with Depth - 0.875 following it.
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));

		}

	}
}
