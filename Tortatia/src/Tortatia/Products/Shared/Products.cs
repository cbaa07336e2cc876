/*
 * Process-wide display flags and a shared Library. Collision, error and not-for-installation
 * markers start on; systems in room view start off.
 */
using Tortatia.MoClient;
using Tortatia.MoDraw;
using Tortatia.MoParts;
using Serilog;
using Utils.Model;

namespace Tortatia.Products.Shared
{
    public class Products
    {
        public static bool ShowCollision = true;
        public static bool ShowErrors = true;
        public static bool ShowNotForInstallation = true;
        public static bool ShowSystemsInRoomView = false;
        public static Library Library = new Library();
    }
}
