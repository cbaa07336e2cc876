/*
 * Draws the power box front view from an embedded DWG loaded once into a static lazy value shared
 * by all instances, shifted by -6 on Y within a saved drawer state.
 */
using Foundation;
using Foundation.Drawing;
using Foundation.Platform;
using MoDraw;
using Tortatia.MoDraw;
using System.IO;

namespace Tortatia.Products.SafeRAK2
{
    public class PowerBox : global::MoDraw.Product
    {
        public static AsyncLazy<IDrawable2D> FrontDWG { get; } =
            new AsyncLazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.SafeRAKGen2PowerBox)));

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(0, -6);
            FrontDWG?.Value?.Draw(drawer);
            drawer.Restore();
        }
    }
}
