/*
 * Models a cable as a product code format and a length, with an optional polyline for drawing.
 * Calculate converts WireLength through Utility.Inches2Feet, snaps it to Sizes when they are
 * given, and adds one quote line. Render draws straight segments between consecutive Points in the
 * wire's color.
 */
using System.Collections.Generic;
using Foundation;
using Foundation.Drawing3D;
using Tortatia.Configurator;
using MoDraw;
using Tortatia.Utilities;
using Utility = Tortatia.Utilities.Utility;

namespace Tortatia.Electrical
{
	public class Wire : Product
	{
		public double WireLength { get; set; }
		public List<global::MoDraw.Point> Points { get; set; }
		public string ProductFormat { get; set; }
		public global::MoDraw.Color Color { get; set; }
		/// <summary>
		/// Set only by the color overload of Create; it is null otherwise, which leaves the length
		/// unsnapped in Calculate.
		/// </summary>
		private double[] Sizes { get; set; }

		public Wire()
		{
			Color = global::MoDraw.Color.Black;
			Points = new List<global::MoDraw.Point>();
		}

		/// <summary>
		/// Leaves Sizes null and Color at the constructor's black.
		/// </summary>
		public static Wire Create(string format, double wireLength)
		{
			return new Wire
			{
				ProductFormat = format,
				WireLength = wireLength
			};
		}

		public static Wire Create(string format, global::MoDraw.Color color, params double[] sizes)
		{
			return new Wire
			{
				ProductFormat = format,
				Color = color,
				Sizes = sizes
			};
		}

		public global::MoDraw.Point GetLastPoint()
		{
			// An empty wire reports the origin, so a first AddRelativePoint is measured from (0,
			// 0, 0).
			if (Points.Count == 0)
			{
				return new global::MoDraw.Point(0, 0, 0);
			}
			return Points[Points.Count - 1];
		}

		public void AddLength(double wireLength)
		{
			WireLength += wireLength;
		}

		public void AddPoint(global::MoDraw.Point point)
		{
			Points.Add(point);
		}

		public void AddPoint(double x, double y, double z)
		{
			Points.Add(new global::MoDraw.Point(x, y, z));
		}

		public void AddRelativePoint(double x, double y, double z)
		{
			global::MoDraw.Point lastPoint = GetLastPoint();
			lastPoint.Translate(x, y, z);
			Points.Add(lastPoint);
		}

		public override void Calculate(Quote quote)
		{
			double wireLength = Utility.Inches2Feet(WireLength);
			if (Sizes != null)
			{
				wireLength = Utility.GetIncrementalValue(wireLength, Sizes);
			}
			// Adds quantity 1, with ProductFormat and the length as its format value.
			quote.AddProduct(1, ProductFormat, wireLength);
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetColor(GetColor());
			// Needs at least two points; with fewer, the loop draws nothing. Save and Restore
			// bracket the color change.
			for (int i = 0; i < Points.Count - 1; i++)
			{
				global::MoDraw.Point p1 = Points[i];
				global::MoDraw.Point p2 = Points[i + 1];
				drawer.DrawLine(p1.X, p1.Y, p1.Z, p2.X, p2.Y, p2.Z);
			}
			drawer.Restore();
		}

		public global::MoDraw.Color GetColor()
		{
			return Color;
		}
	}
}
