/*
 * Gives the safe crank handle its own front drawing, loaded lazily from embedded DWG bytes and
 * hiding the inherited FrontDWG.
 */
using System.IO;
using Foundation;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Platform;
using Tortatia.MoDraw;
using Utils.Core3D;

namespace Tortatia.Products.Shared;

public partial class HandleSafeCrank : HandleBlackProw
{
    public new static AsyncLazy<IDrawable2D> FrontDWG = new(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.LargeHandleFrontDWG)));
}
