/*
 * Defines the fixed outer size of one product and four drawings loaded from embedded resource
 * bytes: a 3D model parsed as STEP and three 2D views parsed as DWG. The static constructor does
 * not parse anything itself; it hands each loader to an AsyncLazy. Initialize has an empty body,
 * and calling it runs that static constructor, which sets up all four lazy properties.
 */
using System.IO;
using Foundation;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Platform;
using Tortatia.MoDraw;

namespace Tortatia.Products.MetalTech
{
    public class SpeedDeck
    {
        public const float Height = 97.23f;
        public const float Width = 38.61f;
        public const float Depth = 147.91f;

        public static AsyncLazy<IDrawable3D> Object3D { get; }

        public static AsyncLazy<IDrawable2D> Layout2D { get; }

        public static AsyncLazy<IDrawable2D> Elevation2D { get; }

        public static AsyncLazy<IDrawable2D> Front2D { get; }

        static SpeedDeck()
        {
            Object3D = new AsyncLazy<IDrawable3D>(() => {
                // Each loader wraps its own resource bytes in a new stream, so the four views
                // parse independently of one another.
                var stream = new MemoryStream(TortatiaResources.speeddeck);
                return Factory.LoadSTEP(stream);
            });

            Layout2D = new AsyncLazy<IDrawable2D>(() => {
                var stream = new MemoryStream(TortatiaResources.speeddeck_top);
                return Factory.LoadDWG(stream);
            });

            Elevation2D = new AsyncLazy<IDrawable2D>(() => {
                var stream = new MemoryStream(TortatiaResources.speeddeck_side);
                return Factory.LoadDWG(stream);
            });

            Front2D = new AsyncLazy<IDrawable2D>(() => {
                var stream = new MemoryStream(TortatiaResources.speeddeck_front);
                return Factory.LoadDWG(stream);
            });
        }

        public static void Initialize()
        {
        }
    }
}
