/*
 * Represents one rail across the system width at a Y position. Draw shows it as a horizontal line,
 * and Calculate prices it as cut pieces whose part code depends on the rail type. GetSubRails does
 * the cutting, with a minimum of 24 and a maximum of 47, or 48 for seismic rails.
 */
using Foundation.Drawing;
using MoDraw;
using Tortatia.Utilities;
using System.Collections.Generic;

namespace Tortatia.Products.SafeRAK2
{
    public class Rail : global::MoDraw.Product
    {
        public enum RailTypeEnum
        {
            TopMounted = 0,
            Embedded = 1,
            Seismic = 2
        };

        /// <summary>
        /// The nested initializer sets Y on the existing Rectangle rather than assigning a new one.
        /// </summary>
        public static Rail Create(RailTypeEnum railType, double width, double posY) =>
            new Rail
            {
                RailType = railType, 
                Rectangle = { Y = posY }, 
                Width = width,
            };

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetColor(global::MoDraw.Color.Black, 2);
            drawer.DrawLine(0, Rectangle.Y, Width, Rectangle.Y);
            drawer.Restore();
        }

        public RailTypeEnum RailType { get; set; }

        public double Width { get; set; }

        private List<double> GetSubRails(double length,double minLength, double maxLength)
        {
            List <double> result = new List < double >();

			var remaining = length;

            // Takes maximum pieces while the rest is exactly one maximum or can still leave a
            // minimum after one, e.g. width 100 with 24 and 47 takes one 47, leaving 53.
            while (remaining == maxLength || remaining >= minLength + maxLength)
            {
                // aggiungi un maxLength
                result.Add(maxLength);
                remaining -= maxLength;
            }

            // A rest between the maximum and minimum plus maximum becomes a minimum piece plus the
            // remainder, so 53 gives 24 and 29, and the result is 47, 24, 29.
            if (remaining > maxLength)
            {
                // aggiungi il minLenght
                result.Add(minLength);
                remaining -= minLength;

                // aggiungi maxSection
                result.Add(remaining);
            }
            else if (remaining != 0)
            {
                // A rest up to the maximum is one piece; width 47 gives just 47 and width 0 an
                // empty list.
                result.Add(remaining);
            }

            return result;
        }

        public double GetPosition() => this.Rectangle.Y;

        public override void Calculate(Quote quote)
        {
            // A rail type outside these three cases adds no products.
            switch(RailType)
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
                foreach (var componentLength in GetSubRails(Width, 24, 47))
                {
                    quote.AddProduct(1, "SR32.466.{0:0000_8TH}P", componentLength);
                }
            });
        }

        private void CalculateEmbedded(Quote quote)
        {
            quote.Paint("", () =>
            {
                foreach (var componentLength in GetSubRails(Width, 24, 47))
                {
                    quote.AddProduct(1, "SR32.465.{0:0000_8TH}P", componentLength);
                }
            });
        }

        private void CalculateSeismic(Quote quote)
        {
            quote.Paint("", () =>
            {
                foreach (var componentLength in GetSubRails(Width, 24, 48))
                {
                    quote.AddProduct(1, "SR32.308.{0:0000_8TH}P", componentLength);
                }
            });
        }
    }
}
