/*
 * Names the closing sides; Revert swaps Left and Right, and any other value, None included, gives
 * Left.
 */
namespace Tortatia.Products.Shared
{
    public class ClosingSide
    {
        public enum Side
        {
            Left, Right, None
        }

        public static Side Revert(Side Side)
        {
            switch (Side)
            {
                case Side.Left:
                    return Side.Right;
                case Side.Right:
                    return Side.Left;
                default:
                    return Side.Left;
            }
        }
    }
}
