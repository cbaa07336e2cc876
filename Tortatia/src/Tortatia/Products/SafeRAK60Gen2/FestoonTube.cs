/*
 * Draws two white bars rising from y = 49.14 to 10.96 below RackingHeight, then a top shelving
 * placed at that height. It records two points of the shelving in absolute coordinates, and those
 * anchor properties are set only when DrawFront runs.
 */
using Foundation.Drawing;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class FestoonTube : Product
	{

		public double RackingHeight { get; set; }

		public Vector2 WireAnchorLeft { get; set; }
		public Vector2 WireAnchorRight { get; set; }

		public override void DrawFront(IDrawer drawer)
		{
			
			// This is the rod between the two topshelvings

			drawer.Save();
			drawer.Translate(-6.0, 49.14);

			// Bar length runs from the 49.14 offset up to the shelving's -10.96 translation; for
			// example, a RackingHeight of 100 gives 100 - 49.14 - 10.96 = 39.9.
			double rodheight = RackingHeight - 49.14 - 10.96;

			drawer.SetBackColor( Color.White);
			
			drawer.DrawFillRectangle(-2.25, 0, 1.5, rodheight);
			drawer.DrawFillRectangle(0.75, 0, 1.5, rodheight);
			
			drawer.Restore();


			// Then the top shelvings with the rod.

			drawer.Save();


			drawer.Translate(-6.0, RackingHeight);

			drawer.Translate(-4.5, -10.96);

			var topShelving = new FestoonTopShelving();
			topShelving.DrawFront(drawer);
			
			WireAnchorLeft = drawer.GetAbsolute(3,9.375);
			WireAnchorRight = drawer.GetAbsolute(6,9.375);
			
			drawer.Restore();

		}
	}
}
