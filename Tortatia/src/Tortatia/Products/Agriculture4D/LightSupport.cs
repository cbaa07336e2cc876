/*
 * Models a light support with a fixed 3 by 1.25 section and a variable Depth. It quotes one part
 * and renders as a box. Static helpers decide how many supports a run of a given length needs and
 * where they go.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D
{
    public class LightSupport : Product
    {
        public const double Width = 3;

        public const double Height = 1.25;

        public double Depth { get; set; }

        public string Color { get; set; }

        public override void Calculate(BOM quote)
        {
            // The quoted length is Depth plus 0.25, so Depth 48 quotes 48.25.
            var number = BOM.Format("4D.521.{0:0000_8TH}", Depth + 0.25);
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

        public static IEnumerable<double> GetPositions(double length)
        {
            var count = GetCount(length);

            // The supports sit at the centers of count equal cells: the first is half a cell in,
            // and each next one is a full cell further. Example: length 100 gives count 5, cell
            // width 20, and positions 10, 30, 50, 70, 90.
            var half = length / (count * 2);
            var first = half;
            foreach (var x in Enumerable.Range(1, count))
            {
                yield return first;

                first += half * 2;
            }
        }

        private static int GetCount(double length)
        {
            // Example: length 60 gives 2 supports and 80 gives 4. Lengths above 122.25 give 6.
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
