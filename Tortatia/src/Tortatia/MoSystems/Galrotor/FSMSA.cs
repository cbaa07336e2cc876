/*
 * Chooses between a one-tier and a two-tier slotted universal display by depth, and turns the
 * fixed width and depth into the product code.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FSMSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEMS.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

        /// <summary>
        /// Public and static, so callers can test the tier choice from a depth alone; a fixed depth
        /// of 14.9 gives single tier and 15 gives double.
        /// </summary>
        public static bool IsDoubleTier(float depth) {
            return GenericService.Fix(depth) >= 15;
        }

        protected override void Build() {
            base.Build();

            // The choice is made again on every Build, so a depth change that crosses 15 swaps
            // both the displays and the bracket type.
            if (IsDoubleTier(Depth)) {
                BuildDoubleTier();
            } else {
                BuildSingleTier();
            }

		}

        /// <summary>
        /// Two displays share the -11 slot but differ in two others, 9.35 with 1 and 2.2 with 8.6,
        /// and they sit on double-tier brackets.
        /// </summary>
        protected void BuildDoubleTier() {
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, 0, 0, 9.35f, Offset, 1, 0, -11, 0));
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, 0, 0, 2.2f, Offset, 8.6f, 0, -11, 0));
            Add(new PartReference(new DoubleTierEndBracket(), 0, Depth, 0, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new DoubleTierEndBracket(), 0, Depth, 0, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));
        }

        /// <summary>
        /// Only one display is used, with the lower tier's 2.2 and 0 in the sixth slot, and it sits
        /// on ordinary 6-unit end brackets.
        /// </summary>
        protected void BuildSingleTier() {
            Add(new PartReference(new SlottedUniversalDisplay(), RealWidth, 0, 0, 2.2f, Offset, 0, 0, -11, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));
        }

	}
}
