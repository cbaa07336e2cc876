/*
 * A bumper whose width grows from 1.0 to 1.5 when the mechanical safety brake is on. It adds its
 * part to the quote only when there is no brake. In plan it draws as a black rectangle that ends
 * at its location, and in 3D it renders as a black cylinder.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.HD16MA.Components
{
	public class Bumper : Product
	{
		public const double Radius = 1.25;
		public const double Diameter = 2.5;

		public double Width => MechanicalSafetyBrake ? 1.5 : 1.0;

		public bool MechanicalSafetyBrake { get; set; }

		public override void Calculate(BOM quote)
		{
			if (!MechanicalSafetyBrake)
			{
				quote.AddProduct(1, "SR32.BUMPS.010", "");
			}
		}

		public override void Draw(IDrawer drawer)
		{
			drawer.Save();
			PlaceLayout(drawer);
			drawer.SetBackColor(global::MoDraw.Color.Black);
			// Covers X from -Width to 0 and Y from -Radius to +Radius, so the rectangle is
			// Diameter (2.5) tall.
			drawer.DrawFillRectangle(-Width, -Radius, Width, Diameter);
			drawer.Restore();
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			Place(drawer);

			drawer.Save();
			drawer.Rotate(-90, 0, 0, 1);
			drawer.Rotate(90, 1, 0, 0);
			drawer.SetColor(global::MoDraw.Color.Black);
			drawer.DrawCylinder(Radius, Width);
			drawer.Restore();

			drawer.Restore();
		}
	}
}
