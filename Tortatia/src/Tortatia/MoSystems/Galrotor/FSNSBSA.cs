/*
 * Puts a shelf with a back on two base end brackets and adds a kick strip; the product code comes
 * from the fixed width and depth.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSNSBSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEFSNSBS5.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

        protected override void Build() {
            base.Build();

            // Reuses the 0.472, 3.021 and -5.1 values from FSBSA, so the two assemblies differ
            // only in shelf type and kick-strip height.
            Add(new PartReference(new ShelfWithBack(), RealWidth, Depth, 0.75f, 0.472f, Offset, 3.021f, 0, -5.1f, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

            // The kick strip passes 3 here, where FSBSA passes 4.
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));

        }

	}
}
