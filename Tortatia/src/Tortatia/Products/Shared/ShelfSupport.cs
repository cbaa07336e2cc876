/*
 * Pairs a support kind with a slot size. The enum's None is an alias holding the same value as
 * NONE, so the two compare equal.
 */
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class ShelfSupport
    {
        public enum SupportType
        {
            NONE,
            HOOKED,
            SUPPORTED,
            None = NONE
        }

        public SupportType Support;
        public float SlotSize;

        public ShelfSupport(SupportType Support, float SlotSize)
        {
            this.Support = Support;
            this.SlotSize = SlotSize;
        }
    }
}
