/*
 * Holds the manual handle's shared models, DWG views and two height constants. Every asset is
 * parsed once, when the class is first used, and then reused by every caller.
 */
namespace Tortatia.Products.GreenRak2.Components
{
    using System.IO;
    using Tortatia.MoDraw;
    using Foundation.Drawing;
    using Foundation.Drawing3D;
    using Foundation.Platform;
    using Utils.Core;

    public class ManualHandle : global::MoDraw.Product
    {
        public const float LocationZ = 36.388f;
        public const float CenterLocationZ = 41.319f;

        public static IDrawable3D Handle { get; } = Factory.LoadSTEP(new MemoryStream(TortatiaResources.D26_328_001));
        public static IDrawable3D Plate { get; } = Factory.LoadSTEP(new MemoryStream(TortatiaResources.GR_433_XX_XXX));
        public static IDrawable2D Front { get; } = Factory.LoadDWG(new MemoryStream(TortatiaResources.GR_124_FRONT));
        public static IDrawable2D Side { get; } = Factory.LoadDWG(new MemoryStream(TortatiaResources.GR_124_SIDE));
        public static IDrawable2D Layout { get; } = Factory.LoadDWG(new MemoryStream(TortatiaResources.GR_124_TOP));
    }
}
