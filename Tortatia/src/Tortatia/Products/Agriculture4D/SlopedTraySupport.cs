/*
 * Models a sloped tray support with a fixed 4.5 by 1.25 section and a variable Depth. It quotes
 * one part, renders as a box, and computes where the supports go along a length. The first and
 * last supports are kept 12 in from each end and the rest are spaced evenly between them, with the
 * count chosen from length bands.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D
{
    public class SlopedTraySupport : Product
    {
        private const float Start = 12f;

        public const double Width = 4.5;

        public const double Height = 1.25;

        public double Depth { get; set; }

        public string Color { get; set; }

        public override void Calculate(BOM quote)
        {
            // The quoted length is Depth minus 0.125, so 48 quotes 47.875.
            var number = BOM.Format("4D.520.{0:0000_8TH}", Depth - 0.125);
            quote.AddProduct(1, number, string.Empty, Color, Material.MaterialEnum.Normal);
        }

        private string GetSuffix()
        {
            switch (Depth)
            {
                case 36: return "011";
                case 42: return "012";
                case 48: return "013";
            }

            return "XXX";
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);

            drawer.SetMaterial(ColorChart.GetMaterial(Color));

            drawer.DrawCube(Width, Depth, Height);

            drawer.Restore();
        }

        public static IEnumerable<float> GetPositions(float length)
        {
            return GetPositions(length, GetCount(length));
        }

        private static IEnumerable<float> GetPositions(float length, int count)
        {
            var start = Start;
            // GetCount never returns less than 2, so count - 1 is never zero. Example: length 100
            // gives count 5 and subLength (100 - 24) / 4 = 19, for positions 12, 31, 50, 69, 88;
            // the last one lands at length - 12. Lengths under 24 give negative spacing, so 20
            // yields 12 and then 8.
            var subLength = (length - (start * 2)) / (count - 1);

            foreach (var x in Enumerable.Range(1, count))
            {
                yield return start;
                start += subLength;
            }
        }

        /// <summary>
        /// These are the same length bands as LightSupport.GetCount: up to 62.25 gives 2, and
        /// anything above 122.25 gives 6.
        /// </summary>
        private static int GetCount(double length)
        {
            if (length <= 62.25)
                return 2;

            if (length <= 74.25)
                return 3;

            if (length <= 98.25)
                return 4;

            if (length <= 122.25)
                return 5;

            if (length >= 146.25)
                return 6;

            return 6;
        }
    }
}
