/*
 * Builds a low-back shelf between two end brackets, and the product code comes from the fixed
 * width and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSLBA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AELB.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build() {
            base.Build();

            Add(new PartReference(new ShelfWithLowBack(), RealWidth, Depth, 0.75f, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            // The bracket pair is placed at Offset and (Width - Offset) + 0.375, the same as every
            // other end-bracket assembly here.
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

		}

	}
}
