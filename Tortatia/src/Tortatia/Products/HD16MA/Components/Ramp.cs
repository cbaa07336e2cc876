/*
 * Models a thin sloped ramp plate beside a rail. GetAngleAndOffset derives the tilt from the fixed
 * plate depth. Both views shift the plate by half the rail depth plus that offset, so it sits
 * along the rail's negative-Y side.
 */
using System;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Utils.Core;
using static System.Math;

namespace Tortatia.Products.HD16MA.Components
{
    public class Ramp : Product
	{
		private const double Height = 3.0 / 8.0;
		private const double Depth = 8.75;


		public double Length { get; set; }

		public override void Calculate(BOM quote)
		{
			quote.AddProduct(1, BOM.Format("RAMPTSC/{0:#}", Length), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);


		}

		public override void Draw(IDrawer drawer)
		{

			(double angle, double heightOffset) = GetAngleAndOffset();
			
			drawer.Save();
			PlaceLayout(drawer);

			drawer.Translate(0, - Rail.Depth / 2 - heightOffset);
			drawer.SetBackColor(Color.White);
			drawer.DrawFillRectangle(0, 0, Length, heightOffset);

			drawer.Restore();
		}

		public override void Render(IDrawer3D drawer)
		{
			(double angle, double heightOffset) = GetAngleAndOffset();

			drawer.Save();
			Place(drawer);

			drawer.Translate(0, - Rail.Depth / 2, 0);
			drawer.Translate(0, -heightOffset, 0);
			drawer.Rotate(angle, 1, 0, 0);
			// With a thickness of only 0.01, the cube renders as a sloped sheet after the rotation
			// about X.
			drawer.DrawCube(Length, Depth, 0.01);

			drawer.Restore();
		}

		private static (double Angle, double HeightOffset) GetAngleAndOffset()
		{
			// The sine of the tilt is 0.365 / 8.75, about 0.0417, or roughly 2.39 degrees.
			// heightOffset is the tilted plate's projected depth, 8.75 * cos, about 8.74.
			double angle = MathService.Rad2Deg(Asin(0.365 / Depth));
			double heightOffset = Depth * Cos(MathService.Deg2Rad(angle));

			return (angle, heightOffset);
		}
	}
}
