using Tortatia.MoClient;
using Tortatia.MoClient.UI;
using Tortatia.MoDraw;
using Tortatia.MoDraw.Shared;
using Tortatia.MoParts;
using Tortatia.MoPlans.View.Aisles;
using Tortatia.MoPlans.View.Generics;
using Tortatia.MoPlans.View.Shared;
using Tortatia.MoQuote;
using Tortatia.MoSqlite;
using Serilog;
using Tortatia.MoPlans.Generics;
using Utils.Api;
using Utils.Model;
using Utils.Tools;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Process-wide display flags shared by every view; changing them affects all open plans.
    /// </summary>
    public class Products
    {
        public static bool ShowCollision = true;
        public static bool ShowErrors = true;
        public static bool ShowNotForInstallation = true;
        public static bool ShowSystemsInRoomView = false;
        public static Library Library = new Library();
    }
}
