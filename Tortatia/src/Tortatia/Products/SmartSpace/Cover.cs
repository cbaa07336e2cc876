/*
 * Cover product that splits its Length into pieces of at most 96 and quotes each piece as its own
 * part. The first piece, the last piece and any middle pieces each use a different part format.
 * Nothing is drawn in 2D or 3D.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using System;
using System.Collections.Generic;

namespace Tortatia.Products.SmartSpace
{
    public class Cover : Product
    {
        const double MinLength = 12.0;

        const double MaxLength = 96.0;

        public double Length { get; set; }

        public override void Calculate(Quote quote)
        {
            var sublengths = GetSubLengths();
            var lastindex = sublengths.Count - 1;
            for (int i = 0; i < sublengths.Count; i++)
            {
                var sublength = sublengths[i];
                string part;
                // The last-index test comes first, so a cover that fits in one piece gets the
                // last-piece part, not the first-piece one.
                if (i == lastindex)
                {
                    part = "SSP.601.473.{0:0000_8TH}.02";
                }
                else if (i == 0)
                {
                    part = "SSP.601.473.{0:0000_8TH}.01";
                }
                else
                {
                    part = "SSP.601.474.{0:0000_8TH}";
                }
                quote.AddProduct(1.0, part, sublength);
            }
        }

        public static Cover Create(double length)
        {
            return new Cover { Length = length };
        }

        public override void Draw(IDrawer drawer)
        {
        }

        public override void Render(IDrawer3D drawer)
        {
        }

        List<double> GetSubLengths()
        {
            var sublengths = new List<double>();
            var remainder = Length;

            // A length of 96 or less stays whole: 80 gives [80].
            if (Length <= MaxLength)
            {
                sublengths.Add(Length);
                return sublengths;
            }

            // Above 192, each added piece is the remainder minus 96, clamped to 12..96, until 96
            // or less is left. For example, 250 gives 96, then 58, then 96.
            if (Length > 192.0)
            {
                sublengths.Add(MaxLength);
                remainder -= MaxLength;
                while (remainder > MaxLength)
                {
                    var newremainder = remainder - MaxLength;
                    var sublength = Math.Max(MinLength, Math.Min(MaxLength, newremainder));
                    sublengths.Add(sublength);
                    remainder -= sublength;
                }
                sublengths.Add(remainder);
                return sublengths;
            }

            sublengths.Add(MaxLength);
            remainder -= MaxLength;
            while (remainder > MaxLength)
            {
                sublengths.Add(MaxLength);
                remainder -= MaxLength;
            }
            // A final remainder under 12 is raised to 12 by taking the difference from the
            // previous piece. For example, 100 gives 96 and 4, which becomes 88 and 12.
            if (remainder < MinLength)
            {
                var difference = MinLength - remainder;
                sublengths[sublengths.Count - 1] -= difference;
                remainder = MinLength;
            }
            sublengths.Add(remainder);
            return sublengths;
        }
    }
}
