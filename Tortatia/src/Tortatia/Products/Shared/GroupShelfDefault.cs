/*
 * Lays out a group of evenly spaced shelves in the height above a base, using whole multiples of a
 * slot size. The public entry points choose the tier count and shelf type. CalculateTiers splits
 * the slots into a run of equal tiers plus a run of tiers one slot taller. Initialize then clears
 * the group and adds shelves from the bottom up, and can mark one of them as a reference shelf.
 */
using System;
using Utils.Core;

namespace Tortatia.Products.Shared {
    public class GroupShelfDefault {
        public static void InitializeDefault(BaseSystem System, GroupShelf GroupShelf, string GroupName, bool HasRefShelf, float SlotSize, int Tiers, float Height, float BaseHeight) {
            var topShelf = System.GetTopShelf();
            // Height is reduced by the top shelf's thickness. The shelf type comes from the
            // system's default option, not from a parameter.
            InitializeDefault(GroupShelf, Tiers, System.DefaultOption.ShelfType, Height - topShelf.Thickness, BaseHeight, HasRefShelf, SlotSize);
        }
        public static void InitializeDefault(GroupShelf GroupShelf, int Qty, string ShelfType, float Height, float BaseHeight, bool HasRefShelf, float SlotSize) {
            // For this shelf type one extra tier is laid out and RemoveFirst is called afterwards,
            // so the spacing is computed from Qty+1 tiers.
            if (ShelfType == "L36UA") {
                Qty++;
            }
            Initialize(GroupShelf, Qty, ShelfType, Height, BaseHeight, HasRefShelf, SlotSize);
            if (ShelfType == "L36UA") {
                GroupShelf.RemoveFirst();
            }
        }
        /// <summary>
        /// Splits the whole slots in height among numShelfs tiers: cptA tiers of sizeA and cptB
        /// tiers of sizeB, which is one slot taller. Example with height 60, slotted 1 and
        /// numShelfs 7: slotCount is 60 and 60 % 7 is 4, so cptB is 4 and cptA is 3. A zero slot
        /// size, a zero shelf count or any exception gives all zeros, and then Initialize adds no
        /// shelves.
        /// </summary>
        private static void CalculateTiers(float height, int numShelfs, out int cptA, out float sizeA, out int cptB, out float sizeB, float slotted) {
            try {
                // This is checked before slotted is used as a divisor below.
                if (slotted == 0) {
                    cptA = 0;
                    sizeA = 0;
                    cptB = 0;
                    sizeB = 0;
                    return;
                }

                var slotCount = (int)(height / slotted);

                if (numShelfs == 0) {
                    cptA = 0;
                    sizeA = 0;
                    cptB = 0;
                    sizeB = 0;
                    return;
                }

                if (slotCount % numShelfs == 0) {
                    cptA = numShelfs;
					sizeA = GenericService.Fix((float)slotCount / (float)numShelfs) * slotted;
                    cptB = 0;
                    sizeB = 0;
                }
				else {
					sizeA = GenericService.Fix(((float)(slotCount) / (float)numShelfs)) * slotted;
					sizeB = sizeA + slotted;
					cptB = slotCount % numShelfs;
					cptA = numShelfs - cptB;
				}
			}
            catch (Exception) {
                cptA = 0;
                sizeA = 0;
                cptB = 0;
                sizeB = 0;
            }
		}
        private static void Initialize(GroupShelf groupShelf, int qty, string shelfType, float height, float baseHeight, bool hasRefShelf, float slotSize) {
            float sizeA;
            float sizeB;
			var refHeight = 0f;
            // Tiers share only the space above the base, and the first shelf sits at baseHeight.
            height -= baseHeight;
            int cptA;
            int cptB;
            var curTop = baseHeight;

			CalculateTiers(height, qty, out cptA, out sizeA, out cptB, out sizeB, slotSize);

			// The reference tier takes the taller size. One sizeB tier moves into the A run and
			// refHeight keeps sizeB, so the total height stays the same.
			if (hasRefShelf) {
				if (cptB != 0) {
					cptA++;
					cptB--;
					refHeight = sizeB;
				}
				else {
					refHeight = sizeA;
				}
			}

			// Existing shelves are discarded, so a repeated call rebuilds the group instead of
			// appending to it.
			groupShelf.Clear();
            for (var i = 1; i <= cptA; i++) {
				var shelf = new Shelf { ShelfType = shelfType };
				// The first shelf whose tier top would reach 40 becomes the reference shelf.
				// Moving curTop by refHeight - sizeA makes the gap below it refHeight. Clearing
				// the local flag keeps it to one reference shelf.
				if (hasRefShelf && curTop + sizeA >= 40) {
					curTop += refHeight - sizeA;
					ShelfCommand.SetReferenceShelf(shelf, true);
					hasRefShelf = false;
				}
				shelf.Position = curTop;
				groupShelf.AddShelf(shelf);
				curTop += sizeA;
            }
            for (var i = 1; i <= cptB; i++) {
                var shelf = new Shelf { ShelfType = shelfType, Position = curTop };
				groupShelf.AddShelf(shelf);
				// Reached only if no A-run shelf became the reference. No shift is needed here
				// because B tiers already have sizeB.
				if (hasRefShelf && curTop + sizeB >= 40) {
					ShelfCommand.SetReferenceShelf(shelf, true);
					hasRefShelf = false;
				}
				curTop += sizeB;
			}
		}
    }
}
