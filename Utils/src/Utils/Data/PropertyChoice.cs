/*
 * Holds the display text and image path of a choice. GetImage loads the image through
 * PackageManager on each call, and the text-only constructor uses a fixed fallback path.
 */
using System.Drawing;
using Foundation;

namespace Utils.Data {
	public class PropertyChoice {
		public string ImageLink;
		public string Text;

		public PropertyChoice (string imageLink, string text) {
			Text = text;
			ImageLink = imageLink;
		}

		public PropertyChoice (string text) {
			Text = text;
			ImageLink = "Tortatia/Resources/Unknown.png";
		}

		public Image GetImage () {
			return PackageManager.Instance.GetImage (ImageLink);
		}
	}
}
