/*
 * Models one floor rail across the layout and quotes it as stock pieces. Create stores the type,
 * the width and a Y position. Draw draws a black line at that Y across the width. Calculate picks
 * the part family by RailType and cuts Width with GetSubRails: 24 to 47 for top-mounted and
 * embedded rails, 24 to 48 for seismic rails. It adds one part per piece inside a Paint callback.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Utilities;
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Rail : Product
    {
        public enum RailTypeEnum
        {
            TopMounted = 0,
            Embedded = 1,
            Seismic = 2
        }
        public static Rail Create(RailTypeEnum railType, double width, double posY)
        {
            var rail = new Rail
            {
                RailType = railType
            };
            // Only Y is stored in Rectangle; the size lives in Width, not in Rectangle.Width.
            rail.Rectangle.Y = posY;
            rail.Width = width;
            return rail;
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black, 2.0);
            // The line starts at X 0 rather than Rectangle.X and runs for Width.
            drawer.DrawLine(0.0, Rectangle.Y, Width, Rectangle.Y);
            drawer.Restore();
        }

        public RailTypeEnum RailType { get; set; }
        public double Width { get; set; }

        /// <summary>
        /// Splits a length into stock pieces of at most maxLength. When the remainder would be
        /// shorter than minLength, one full piece is replaced by minLength plus the rest. Example:
        /// 24/47 on 100 gives 47, 24, 29. A zero length gives an empty list.
        /// </summary>
        private List<double> GetSubRails(double length, double minLength, double maxLength)
        {
            var list = new List<double>();
            var remaining = length;
            // The exact-equality test lets a length of exactly maxLength become a single piece.
            while (remaining == maxLength || remaining >= minLength + maxLength)
            {
                list.Add(maxLength);
                remaining -= maxLength;
            }

            // Reached only when the loop leaves a remainder between maxLength and minLength +
            // maxLength. Taking minLength off leaves a rest shorter than maxLength.
            if (remaining > maxLength)
            {
                list.Add(minLength);
                remaining -= minLength;
                list.Add(remaining);
            }
            else if (remaining != 0.0)
            {
                // A remainder of at most maxLength becomes the last piece. For example, 120 on
                // 24/47 gives 47, 47, 26.
                list.Add(remaining);
            }

            return list;
        }

        public double GetPosition()
        {
            return Rectangle.Y;
        }

        public override void Calculate(Quote quote)
        {
            // A RailType outside the three named values adds nothing to the quote.
            switch (RailType)
            {
                case RailTypeEnum.TopMounted:
                    CalculateTopMounted(quote);
                    break;
                case RailTypeEnum.Embedded:
                    CalculateEmbedded(quote);
                    break;
                case RailTypeEnum.Seismic:
                    CalculateSeismic(quote);
                    break;
            }
        }

        private void CalculateTopMounted(Quote quote)
        {
            quote.Paint("", () =>
            {
                // TopMounted and Embedded share the same 24/47 split and differ only in part
                // family.
                var subRails = GetSubRails(Width, 24.0, 47.0);
                foreach (var subRail in subRails)
                {
                    quote.AddProduct(1.0, "SR32.466.{0:0000_8TH}P", subRail);
                }
            });
        }

        private void CalculateEmbedded(Quote quote)
        {
            quote.Paint("", () =>
            {
                var subRails = GetSubRails(Width, 24.0, 47.0);
                foreach (var subRail in subRails)
                {
                    quote.AddProduct(1.0, "SR32.465.{0:0000_8TH}P", subRail);
                }
            });
        }

        private void CalculateSeismic(Quote quote)
        {
            quote.Paint("", () =>
            {
                // The 48 limit changes the cut. A width of 96 gives 48, 48 here, but 47, 24, 25
                // with the 47 limit.
                var subRails = GetSubRails(Width, 24.0, 48.0);
                foreach (var subRail in subRails)
                {
                    quote.AddProduct(1.0, "SR32.308.{0:0000_8TH}P", subRail);
                }
            });
        }
    }
}
