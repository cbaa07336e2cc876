/*
 * Immutable reference to one slat-wall slot: its row, its index within that row, and the bounds of
 * that slot.
 */
namespace Tortatia.Products.Shared
{
    public class SlatWallSlotRef
    {
        public int Row { get; }
        public int Index { get; }
        public SubPanel Slot { get; }

        public SlatWallSlotRef(int row, int index, SubPanel slot)
        {
            Row = row;
            Index = index;
            Slot = slot;
        }
    }
}
