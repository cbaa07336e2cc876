/*
 * Quotes and draws an edge ramp of settable length. Depth is derived from an 8.75 sloped face
 * rising 1.5, plus 1.59375. Calculate adds one 601.449 line per piece from a 12/96 split. Draw
 * shows the plan strip, with cut marks in the "Plywood" view. Render draws the sloped face from
 * height 1.5 down to the floor.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Utilities;
using MoDraw;
using System;
using System.Collections.Generic;

namespace Tortatia.Products.SmartSpace
{
    public class Ramp : Product
    {
        private double Depth => GetDepthFromHypotenuse(8.75);

        public enum RampEnum
        {
            Ramp,

            /// <summary>
            /// Error-level Obsolete makes any code naming these members fail to compile, so only
            /// Ramp can be written in code.
            /// </summary>
            [Obsolete("Cette option n'est plus disponible", true)]
            RampInox,

            [Obsolete("Cette option n'est plus disponible", true)]
            RampAda,

            [Obsolete("Cette option n'est plus disponible", true)]
            RampAdaInox
        }

        public double Length { get; set; }
        public RampEnum Type { get; set; }
        public bool AntiSlipPaint { get; set; }

        public override void Calculate(Quote quote)
        {
            foreach (var subRampLength in GetSubLengths())
            {
                quote.AddProduct(1, "SSP.601.449.{0:0000_8TH}", subRampLength);
            }
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetBackColor(Color.White);
            // The rectangle spans y from -Depth to 0, so the ramp lies on the negative-Y side of
            // its placement line.
            drawer.DrawFillRectangle(0, -Depth, Length, Depth);

            if (drawer.GetView() == "Plywood")
            {
                DrawPlywood(drawer);
            }

            drawer.Restore();
        }

        public List<double> GetSubLengths()
        {
            return Utility.SubLengths(Length, 12, 96);
        }

        /// <summary>
        /// Returns false for every value, and IsPaintable returns true for every value.
        /// </summary>
        public static bool HasAda(RampEnum value)
        {
            return false;
        }

        public static bool IsPaintable(RampEnum value)
        {
            return true;
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);

            drawer.SetColor(Color.LightGray);
            // The top edge sits at y = -1 and height 1.5, and the bottom edge at y = -Depth on the
            // floor.
            drawer.DrawFace(new Point[]
                            {
                                Point.Create(0, -1, 1.5),
                                Point.Create(0, -Depth, 0),
                                Point.Create(Length, -Depth, 0),
                                Point.Create(Length, -1, 1.5)
                            });
            drawer.Restore();
        }

        private void DrawPlywood(IDrawer drawer)
        {
            drawer.SetBackColor(Color.Black);

            foreach (var subLength in GetSubLengths())
            {
                // Follows the same tick, label and translate pattern as the rail plywood view, but
                // the ticks span the ramp depth.
                drawer.FillRectangle(-0.5, -Depth, 1, Depth);
                drawer.DrawLegend(subLength / 2, -Depth, "RAMP " + Measure.FormatInches(subLength));
                drawer.Translate(subLength, 0);
                drawer.FillRectangle(-0.5, -Depth, 1, Depth);
            }
        }

        private static double GetDepthFromHypotenuse(double hypotenuse)
        {
            // sqrt(8.75² - 1.5²) = sqrt(74.3125) ≈ 8.62, and adding 1.59375 gives a depth of about
            // 10.21.
            return Math.Sqrt(Math.Pow(hypotenuse, 2) - Math.Pow(1.5, 2)) + 1.59375;
        }
    }
}
