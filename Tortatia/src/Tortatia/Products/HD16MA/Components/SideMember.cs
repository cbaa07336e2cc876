/*
 * Prices and renders a side member of Length in Color. DualAccess, Type and MechanicalSafetyBrake
 * together pick the part pattern. Front-left and front-right members are priced 3 1/8 longer than
 * Length. Render draws the same box for every type.
 */
using System;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
	public class SideMember : Product
	{
		public enum SideMemberType
		{
			FrontLeft,
			FrontRight,
			Other,

		}
		public const double Height = 5.688;
		public const double Depth = 2.5;

		public bool DualAccess { get; set; }
		public bool MechanicalSafetyBrake { get; set; }
		public SideMemberType Type { get; set; }
		public double Length { get; set; }
		public string Color { get; set; }

		public override void Calculate(BOM quote)
		{
			// With dual access, Type is ignored and the same two patterns as the Other case apply.
			if (DualAccess)
			{
                if (MechanicalSafetyBrake)
                {
                    quote.AddProduct(1, BOM.Format("SR32.147.{0:000.000}", Length), "", Color);
                }
                else
                {
                    quote.AddProduct(1, BOM.Format("SR32.436.{0:000.000}", Length), "", Color);
                }
			}
			else
			{
				// A Type outside the three cases adds no part.
				switch (Type)
				{
					case SideMemberType.FrontLeft:
                        if (MechanicalSafetyBrake)
                        {
                            // Front members add 3.125 to the priced length, so Length 100 is
                            // priced as 103.125.
                            quote.AddProduct(1, BOM.Format("SR32.148.{0:000.000}", Length + (3.0 + 1.0 / 8.0)), "", Color);
                        }
                        else
                        {
                            quote.AddProduct(1, BOM.Format("SR32.546.{0:000.000}", Length + (3.0 + 1.0 / 8.0)), "", Color);
                        }
						break;
					case SideMemberType.FrontRight:
                        if (MechanicalSafetyBrake)
                        {
                            quote.AddProduct(1, BOM.Format("SR32.149.{0:000.000}", Length + (3.0 + 1.0 / 8.0)), "", Color);
                        }
                        else
                        {
                            quote.AddProduct(1, BOM.Format("SR32.547.{0:000.000}", Length + (3.0 + 1.0 / 8.0)), "", Color);
                        }
						break;
					case SideMemberType.Other:
                        if (MechanicalSafetyBrake)
                        {
                            quote.AddProduct(1, BOM.Format("SR32.147.{0:000.000}", Length), "", Color);
                        }
                        else
                        {
                            quote.AddProduct(1, BOM.Format("SR32.436.{0:000.000}", Length), "", Color);
                        }
						break;
				}
			}
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetMaterial(Tortatia.MoMoney.ColorChart.GetMaterial(Color));
			Place(drawer);
			// The box starts at the placement point and runs along Y, Depth wide in X and Height
			// tall.
			drawer.DrawCube(0, 0, 0, Depth, Length, Height);
			drawer.Restore();
		}
	}
}
