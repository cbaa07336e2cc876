/*
 * Holds the lengths of consecutive frame rail segments for a carriage of width CarriageWidth.
 * Calculate prices them, and Render stacks them end to end along Y. Each length stands for a pair
 * of rails, one on each side of the carriage.
 */
using System.Collections.Generic;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class FrameRail : Product
    {
        public const float SafetyBrakeHeight = 2.5f;
        public const float SafetyBrakeDepth = 1.25f;

		public FrameRail(double carriageWidth)
        {
            CarriageWidth = carriageWidth;
        }

        public double CarriageWidth { get; set; }
        public List<double> Segments { get; set; } = new List<double>();

        public override void Calculate(BOM quote)
        {
            foreach (double length in Segments)
            {
                // The quantity is 2 per segment, covering the left and right rail of the same
                // length.
                quote.AddProduct(2, BOM.Format("00.320.434.{0:0000_8TH}", length), "", "", Material.MaterialEnum.Normal);
            }
            
            quote.AddProduct(4, "00.320.031.01", "", "");
            quote.AddProduct(4, "D27.114.001", "", "");
            // Two per joint between consecutive segments: 3 segments give (3 - 1) * 2 = 4.
            quote.AddProduct((Segments.Count - 1) * 2, $"23.621.405.01", "", "");
        }

        public void AddSegment(List<double> segments)
        {
			Segments.AddRange(segments);
        }

        public override void Render(IDrawer3D drawer)
        {
			drawer.Save();
			drawer.Translate(0, -4.5, 0);
			foreach (double length in Segments)
			{
				// The left rail ends at x = 0 and the right one starts at x = CarriageWidth,
				// leaving the carriage width between them.
				drawer.DrawCube(0 - SafetyBrakeDepth, 0, SafetyBrakeDepth, SafetyBrakeDepth, length, SafetyBrakeHeight);
				drawer.DrawCube(CarriageWidth, 0, SafetyBrakeDepth, SafetyBrakeDepth, length, SafetyBrakeHeight);

				// Shift location down by the current length of rail
				drawer.Translate(0, length, 0);
			}

			drawer.Restore();
		}
	}
}
