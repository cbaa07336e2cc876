/*
 * Reuses the v2 500 shelf and changes only its v3 product code, which is built from the width
 * minus 2 and the depth.
 */
using ProductsNET;

namespace Tortatia.MoSystems.WideSpan4Dv3
{
	public class Shelf500 : WideSpan4Dv2.Shelves.Shelf500
	{
		public new const string Id = "WideSpan4Dv3.Shelf.500";

		protected override string ProductCode()
		{
			return ProductAPI.Format("4D.S500NDP.{0:0000_8TH}.{1:0000_8TH}", Shelf.Width - 2, Shelf.Depth);
		}
	}
}
