/*
 * Prices floor-level safety beams on mobile carriages as two linked quote options. Configure marks
 * which sides of each carriage get a beam according to Sides. It then fills Products with a kit
 * and two wires for each marked side, plus a quantity of one further part. Calculate runs that
 * configuration once for one side and once for two, then writes the one-side lines and the
 * two-side difference into their two options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.Mobile;
using Tortatia.Utilities;

namespace Tortatia.Electrical
{
	public class FloorLevelSecurity : Product
	{
		private MobileSystem MobileSystem { get; set; }
		private List<Product> Products { get; }
		private List<Carriage> Carriages { get; set; }
		/// <summary>
		/// Keyed by carriage and rebuilt on every Configure, so it matches the current carriage
		/// list.
		/// </summary>
		private Dictionary<Carriage, CarriageInfo> CarriageInfos { get; }

		public enum SidesLevel
		{
			None,
			One,
			Two
		}
		/// <summary>
		/// None marks no sides; One and Two choose ConfigureOneSide or ConfigureTwoSides in
		/// Configure.
		/// </summary>
		public SidesLevel Sides { get; set; }

		private class CarriageInfo
		{
			public Tortatia.Mobile.Carriage Carriage { get; set; }
			public bool HasLeft { get; set; }
			public bool HasRight { get; set; }
		}

		public FloorLevelSecurity()
		{
			Products = new List<Product>();
			CarriageInfos = new Dictionary<Carriage, CarriageInfo>();
		}

		public static FloorLevelSecurity Create(MobileSystem system, SidesLevel sides)
		{
			return new FloorLevelSecurity
			{
				MobileSystem = system,
				Sides = sides
			};
		}

		public override void Render(IDrawer3D drawer)
		{
			// Rebuilds before drawing, so the drawing follows the current Sides value.
			Configure();
			foreach (Product product in Products)
			{
				product.Render(drawer);
			}
		}

		private double GetWireLength()
		{
			// For example, system length 480 and height 96 give 240 + 96 = 336, and 336 / 12 = 28,
			// ceiling 28. That value is then passed with 25, 35 and 50 to
			// Utility.GetIncrementalValue.
			return Utility.GetIncrementalValue(Math.Ceiling((MobileSystem.Length / 2.0 + MobileSystem.Height) / 12.0), 25, 35, 50);
		}

		public override void Configure()
		{
			Products.Clear();
			ConfigureCarriageInfos();
			switch (Sides)
			{
				case SidesLevel.One:
					ConfigureOneSide();
					break;
				case SidesLevel.Two:
					ConfigureTwoSides();
					break;
			}
			ConfigureProducts();
		}

		private void ConfigureCarriageInfos()
		{
			Carriages = MobileSystem.GetCarriages();
			CarriageInfos.Clear();
			foreach (var c in Carriages)
			{
				CarriageInfos[c] = new CarriageInfo();
				CarriageInfos[c].Carriage = c;
			}
		}

		private void ConfigureOneSide()
		{
			foreach (var c in Carriages)
			{
				if (c.IsMobile)
				{
					// The master carriage gets both sides even in one-side mode; other mobile
					// carriages get only the right side.
					if (c.IsMaster)
					{
						CarriageInfos[c].HasLeft = true;
						CarriageInfos[c].HasRight = true;
					}
					else
					{
						CarriageInfos[c].HasRight = true;
					}
				}
			}
		}

		private void ConfigureTwoSides()
		{
			foreach (var c in Carriages)
			{
				if (c.IsMobile)
				{
					CarriageInfos[c].HasLeft = true;
					CarriageInfos[c].HasRight = true;
				}
			}
		}

		private void ConfigureProducts()
		{
			Products.Clear();
			foreach (var c in Carriages)
			{
				ConfigureProduct(CarriageInfos[c]);
			}
			// Stops here when there are no carriages, which also keeps FirstOrDefault below from
			// returning null.
			if (!Carriages.Any())
			{
				return;
			}
			double carriageLength = Carriages.FirstOrDefault().Length;
			int nmobilecarriages = Carriages.Where(x => x.IsMobile).Count();
			double sideCount = Sides == SidesLevel.Two ? 2 : 1;

			// Uses the first carriage's length for every mobile carriage. For example, length 240,
			// 4 mobile carriages and two sides give 240×4×2/648 = 2.96, which rounds up to 3.
			double qty = Math.Ceiling(carriageLength * nmobilecarriages * sideCount / (8 * 81));
			Products.Add(CustomProduct.Create(qty, "C16.116.001"));
		}

		private void ConfigureProduct(CarriageInfo carriageInfo)
		{
			double wireLength = GetWireLength();
			double carriageLength = carriageInfo.Carriage.Length;
			// Each marked side adds one kit and a pair of wires whose codes differ by side:
			// J11S/J31S on the left, J13S/J32S on the right.
			if (carriageInfo.HasLeft)
			{
				ConfigureKit(carriageLength);
				Products.Add(CustomProduct.Create(Product.Format("EWFLSRX{0:00}J11SJ11S", wireLength)));
				Products.Add(CustomProduct.Create(Product.Format("EWFLSTX{0:00}J31SJ31S", wireLength)));
			}
			if (carriageInfo.HasRight)
			{
				ConfigureKit(carriageLength);
				Products.Add(CustomProduct.Create(Product.Format("EWFLSRX{0:00}J13SJ13S", wireLength)));
				Products.Add(CustomProduct.Create(Product.Format("EWFLSTX{0:00}J32SJ32S", wireLength)));
			}
		}

		private void ConfigureKit(double carriageLength)
		{
			switch (carriageLength)
			{
				// A length under 120 gets kit 01, 120 up to 360 gets kit 02, and 360 or more gets
				// kit 03; only a negative or NaN length falls to the XX kit.
				case double value when value >= 0 && value < 120:
					Products.Add(CustomProduct.Create("EFLSTXRXKIT.01"));
					break;
				case double value when value >= 120 && value < 360:
					Products.Add(CustomProduct.Create("EFLSTXRXKIT.02"));
					break;
				case double value when value >= 360:
					Products.Add(CustomProduct.Create("EFLSTXRXKIT.03"));
					break;
				default:
					Products.Add(CustomProduct.Create("EFLSTXRXKIT.XX"));
					break;
			}
		}

		public override void Calculate(Quote quote)
		{
			Configure();

			// Calculate the correct quote for each option
			Quote quote1Side = CalculateSides(SidesLevel.One);
			// Both runs fill scratch Quote objects, so nothing reaches the caller's quote until
			// the options are written below.
			Quote quote2Sides = CalculateSides(SidesLevel.Two);
			foreach (var line in quote1Side.AllLines)
			{
				// Note that we're subtracting the line from the other option rather than adding to this one
				quote2Sides.AddProduct(-line.Quantity, line.Product);
			}

			quote.BeginOption(ElectricalOpts.OptFloorLevelSafetyOneSide);
			// The one-side option counts as included for both One and Two, since the two-side
			// option holds only what it adds on top.
			quote.SetIncluded(Sides != SidesLevel.None);
			foreach (var line in quote1Side.AllLines)
			{
				quote.AddProduct(line.Quantity, line.Product);
			}
			quote.EndOption();

			quote.BeginOption(ElectricalOpts.OptFloorLevelSafetyTwoSide);
			quote.SetIncluded(Sides == SidesLevel.Two);
			foreach (var line in quote2Sides.AllLines)
			{
				quote.AddProduct(line.Quantity, line.Product);
			}
			quote.EndOption();
		}

		private Quote CalculateSides(SidesLevel sides)
		{
			Quote quote = new Quote();
			// Sides is swapped for this run and restored afterwards, while Products keeps the
			// configuration just built for the sides argument.
			SidesLevel savedSides = Sides;
			Sides = sides;
			Configure();
			foreach (Product product in Products)
			{
				product.Calculate(quote);
			}
			Sides = savedSides;
			return quote;
		}
	}
}
