/*
 * Enumerates room view modes; one static field holds the view currently in use.
 */
namespace Tortatia.Products.Shared
{
    public class RoomView
    {
        public enum View
        {
            Room,
            Layout,
            Rails,
            Plywood,
            Elevation,
            ElevationFull
        }

        public static View Current;
    }
}
