/*
 * Models one straight floor rail of Length placed at Position, with no child products. It draws as
 * a black bar one unit wide centred on Position: a rectangle in 2D and a one-unit-high cube in 3D.
 * Calculate splits the length into stock pieces with GetSubRails and adds one BOM line per piece.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;

namespace Tortatia.Products.GrowNRoll
{
    public class GrowNRollRail : IProduct
    {
        public GrowNRoll16System.RailTypeEnum RailType { get; set; }

        public float Position { get; set; }
        public float Length { get; set; }

        public IEnumerable<IProduct> Children
        {
            get { return new List<IProduct>(); }
        }

        public void DrawLayout(IGraphics2D drawer)
        {
            // Offset by half the bar width so the one-unit bar is centred on Position; Render uses
            // the same offset.
            drawer.DrawRectangle(0, Position - 0.5f, Length, 1, Color.Black, Color.Black);
        }

        public void DrawFront(IGraphics2D drawer)
        {
        }

        public void DrawSide(IGraphics2D drawer)
        {
        }

        public void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.MetalBlack);
            drawer.DrawCube(0, Position - 0.5f, 0, Length, 1, 1);
            drawer.Restore();
        }

        public void Calculate(BOM quote)
        {
            switch (RailType)
            {
                case GrowNRoll16System.RailTypeEnum.TopMounted:
                    CalculateRailsTopMounted(quote);
                    break;
                case GrowNRoll16System.RailTypeEnum.Grooved:
                    CalculateRailsGrooved(quote);
                    break;
                default:
                    // Any rail type other than the two handled here throws instead of adding
                    // lines.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void CalculateRailsGrooved(BOM quote)
        {
            var railSizes = GetSubRails(Length);
            foreach (var railSize in railSizes)
            {
                quote.AddProduct(1, ProductAPI.Format("SR32.468.{0:0000_8TH}", railSize), "");
            }
        }

        private void CalculateRailsTopMounted(BOM quote)
        {
            var railSizes = GetSubRails(Length);
            foreach (var railSize in railSizes)
            {
                quote.AddProduct(1, ProductAPI.Format("SR32.468.{0:0000_8TH}", railSize), "");
            }
        }

        /// <summary>
        /// Cuts pieces of 48 while exactly 48 or at least 72 remains, using exact float comparison.
        /// A remainder between 48 and 72 becomes 24 plus the rest, a smaller nonzero remainder
        /// stays one piece, and zero adds nothing. Example: 150 gives 48 and 48, leaving 54, which
        /// splits into 24 and 30; 96 gives 48 and 48.
        /// </summary>
        private static IEnumerable<float> GetSubRails(float length)
        {
            var railSizes = new List<float>();
            for (; length.Equals(4*12f) || length >= 6*12f; length -= 4*12f)
            {
                railSizes.Add(4*12);
            }
            if (length > (4*12f))
            {
                railSizes.Add(2*12);
                length -= 2*12;
                railSizes.Add(length);
            }
            else if (!length.Equals(0f))
            {
                railSizes.Add(length);
            }
            return railSizes;
        }
    }
}
