using System.IO;
using Tortatia.MoDraw;
using MoDraw;
using Foundation;
using Foundation.Drawing;
using Foundation.Platform;

namespace Tortatia.Products.SafeRAK60Gen2 {
  /// <summary>
  /// This is the drawing of the power supply box, loaded once from an embedded DWG resource.
  /// </summary>
  public class PowerBox : Product {
    // Higher y placement on these drawings than visually correct to make up for inconsistency between product 3D and product drawing placement.

    public static AsyncLazy<IDrawable2D> FrontDWG { get; } = new AsyncLazy<IDrawable2D>(
      () => Factory.LoadDWG(new MemoryStream(MoDrawResources.SafeRAKGen2PowerBox)));

    public override void DrawFront(IDrawer drawer) {
      drawer.Save();
      // The -6 offset is part of the y adjustment described above. Save and Restore keep it from
      // leaking into later drawing.
      drawer.Translate(0, -6);
      FrontDWG?.Value?.Draw(drawer);
      drawer.Restore();
    }

  }
}
