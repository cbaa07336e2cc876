/*
 * A rail with a length and a cross position. It is drawn as a 1-unit-wide black strip in layout
 * and in 3D, and priced by cutting its length into sub-rails. Calculate sends the work to one of
 * three pricing methods by RailType. Each of those calls GetSubRails and adds one part per piece,
 * with a code that differs by rail type. Front and side views draw nothing, and Children returns a
 * new empty list on every read.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using static Tortatia.Products.RackNRoll.RackNRoll16System;

namespace Tortatia.Products.RackNRoll
{
    public class RackNRollRail : IProduct
    {
        public RailTypeEnum RailType { get; set; }

        public float Position { get; set; }

        public float Length { get; set; }

        public IEnumerable<IProduct> Children {
            get { return new List<IProduct>(); }
        }

        public void DrawLayout(IGraphics2D drawer)
        {
            // The strip is centered on Position, spanning Position - 0.5 to Position + 0.5 across
            // and 0 to Length along.
            drawer.DrawRectangle(0, Position - 0.5f, Length, 1, Color.Black, Color.Black);
        }

        public void DrawFront(IGraphics2D drawer)
        {
        }

        public void DrawSide(IGraphics2D drawer)
        {
        }

        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.MetalBlack);
            drawer.DrawCube(0, Position - 0.5f, 0, Length, 1, 1);
            drawer.Restore();
        }

        public void Calculate(BOM quote)
        {
            switch (RailType) {
            case RailTypeEnum.TopMounted:
                CalculateRailsTopMounted(quote);
                break;

            case RailTypeEnum.Grooved:
                CalculateRailsGrooved(quote);
                break;

            case RailTypeEnum.Seismic:
                CalculateRailsSeismic(quote);
                break;

            default:
                // A RailType other than the three handled values throws, and no part is added.
                throw new ArgumentOutOfRangeException();
            }
        }

        private void CalculateRailsGrooved(BOM quote)
        {
            foreach (var sub in GetSubRails(Length, 24, 47)) {
                quote.AddProduct(1, ProductAPI.Format("SR32.465.{0:0000_8TH}P", sub), "");
            }
        }

        private void CalculateRailsSeismic(BOM quote)
        {
            foreach (var sub in GetSubRails(Length, 24, 48)) {
                quote.AddProduct(1, ProductAPI.Format("SR32.308.{0:0000_8TH}P", sub), "");
            }
        }

        private void CalculateRailsTopMounted(BOM quote)
        {
            foreach (var sub in GetSubRails(Length, 24, 47)) {
                quote.AddProduct(1, ProductAPI.Format("SR32.466.{0:0000_8TH}P", sub), "");
            }
        }

        /// <summary>
        /// Takes full maxLength pieces while the remainder is exactly maxLength or at least
        /// minLength + maxLength. A remainder still above maxLength is then split into minLength
        /// plus the rest. Example with 24/47 and length 100: take 47, leaving 53; 53 is below 71,
        /// so the loop stops. 53 &gt; 47 gives 24 and 29. Length 94 gives 47 and 47, leaving 0.
        /// Length 10 gives one piece of 10.
        /// </summary>
        static IEnumerable<float> GetSubRails(float length, float minLength, float maxLength)
        {
            List<float> subRails = new List<float>();
            float rest = length;
            // The Equals test lets a remainder of exactly maxLength become a full piece, leaving
            // 0.
            while (rest.Equals(maxLength) || rest >= minLength + maxLength) {
                subRails.Add(maxLength);
                rest -= maxLength;
            }

            if (rest > maxLength) {
                subRails.Add(minLength);
                rest -= minLength;
                subRails.Add(rest);
            }
            else if (!rest.Equals(0)) {
                subRails.Add(rest);
            }

            return subRails;
        }
    }
}
