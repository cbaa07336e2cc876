/*
 * A shelf variant that reports itself as a drawer and turns off the book support, reference shelf
 * and wire book support options.
 */
using System.Collections.Generic;
using Foundation;
namespace Tortatia.Products.Shared
{
	public class DrawerShelf : AbstractShelf
	{
		public override IEnumerable<float> GetAvailableDepths()
		{
			return GetAvailableDepths(1F, 32F);  //don't change, need to not count the front panel
		}

		public override bool HasBookSupportOption()
		{
			return false;
		}

		public override bool HasReferenceShelfOption()
		{
			return false;
		}

		public override bool HasWireBookSupportOption()
		{
			// False here, since IsDrawer returns true.
			return !IsDrawer();
		}
		public override bool IsDrawer() {
			return true;
		}
	}
}
