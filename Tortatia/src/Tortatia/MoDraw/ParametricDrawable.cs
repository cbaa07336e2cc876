/*
 * Draws a drawable designed at Original size into a target size. Its named layers shift or stretch
 * the drawer, and other layers are handed to caller-supplied actions at each layer's rectangle.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.MoDraw
{
	public class ParametricDrawable
	{
		public IDrawable2D Drawable { get; set; }
		public SizeF Original { get; set; }

		public void Draw(IGraphics2D drawer, SizeF size, Dictionary<string, Action> layerDrawers)
		{
			var outer = new ExtensionDrawer(drawer);
			Drawable?.Draw(outer, (layer, rect) =>
			{
				switch (layer)
				{
					// Alignment transforms aren't saved and restored, so they stay on the drawer.
					// With width 300 and Original 200, HAlign shifts by 50 and HStretch scales by
					// 1.5 about rect.X.
					case "HAlign":
						drawer.Translate((size.Width - Original.Width) / 2f, 0f);
						goto case "LAlign";

					case "RAlign":
						drawer.Translate(size.Width - Original.Width, 0f);
						goto case "LAlign";

					case "Zone":
						return false;

					case "HStretch":
						drawer.Translate(rect.X, 0f);
						drawer.Scale(size.Width / Original.Width, 1f);
						drawer.Translate(-rect.X, 0f);
						goto case "LAlign";

					case "LAlign":
						return true;
				}
				if (layerDrawers.ContainsKey(layer))
				{
					drawer.Save();
					drawer.Translate(rect.X, rect.Y);
					layerDrawers[layer]();
					drawer.Restore();
				}
				return false;
			});
		}
	}
}
