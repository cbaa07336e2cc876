/*
 * Holds the short handle's front drawing as a static lazy value that loads the embedded DWG
 * resource when first requested and is shared by every instance.
 */
using System.IO;

using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Platform;

using Tortatia.MoDraw;

namespace Tortatia.Products.Shared
{
	public partial class HandleShortSafeCrank : HandleShortBlackProw
	{
		public static AsyncLazy<IDrawable2D> FrontDWG = new AsyncLazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.SmallHandleFrontDWG)));

	}

}
