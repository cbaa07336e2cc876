/*
 * Models a floor rail under the rack as a product. It is drawn as a 4.25-wide strip at Position in
 * the plan layout, as a flat 0.375-high gray bar in 3D, and not at all in front or side views.
 * Calculate splits Length into pieces with GetSubRails and adds one part per piece, coded by
 * RailType and piece length. When HasBumpers is set, it also adds a pair of bumpers.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using System.Collections.Generic;

namespace Tortatia.Products.GreenRak2
{
    public class GreenRakRail : IProduct
    {
        private const float Width = 4.25f;
        private const float Height = 0.375f;
        public GreenRakSystem.RailTypeEnum RailType { get; set; }
        public float Position { get; set; }
        public float Length { get; set; }
        public bool HasBumpers { get; set; }

        public IEnumerable<IProduct> Children => new List<IProduct>();

        public void DrawLayout(IGraphics2D drawer)
        {
            drawer.Save();
            // The -2.125 shift matches the offset at which GreenRak2Shelving starts its sections.
            drawer.Translate(0, -2.125f);
            drawer.DrawRectangle(0.00, Position, Length, Width, System.Drawing.Color.Black, System.Drawing.Color.White);
            drawer.Restore();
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
            drawer.SetMaterial(MoDrawMaterials.LightGray);
            drawer.Translate(0, -2.125, 0);
            drawer.DrawCube(0.00, Position, 0, Length, Width, Height);
            drawer.Restore();
        }

        public void Calculate(BOM quote)
        {
            foreach (float SubRailLength in GetSubRails(Length, 24, 144))
            {
                CalculateSubRail(quote, SubRailLength);
            }

            if (HasBumpers)
            {
                quote.AddProduct(2, "GR.112.001", "", "", MaterialEnum.Normal);
            }
        }

        private void CalculateSubRail(BOM quote, float length)
        {
            // A RailType outside these three cases adds no rail part; in the others, the 000.000
            // pattern places the piece length in the part code.
            switch (RailType)
            {
                case GreenRakSystem.RailTypeEnum.TopMounted:
                    quote.AddProduct(1, BOM.Format("GR.465.{0:000.000}", length), "", "", MaterialEnum.Normal);
                    break;
                case GreenRakSystem.RailTypeEnum.TopMountedSeismic:
                    quote.AddProduct(1, BOM.Format("GR.466.{0:000.000}", length), "", "", MaterialEnum.Normal);
                    break;
                case GreenRakSystem.RailTypeEnum.EmbeddedSeismic:
                    quote.AddProduct(1, BOM.Format("GR.467.{0:000.000}", length), "", "", MaterialEnum.Normal);
                    break;
            }
        }

        /// <summary>
        /// Cuts whole maxLength pieces while the rest equals maxLength or is at least minLength +
        /// maxLength. A rest above maxLength is then split into a minLength piece and the
        /// remainder, and any other non-zero rest becomes the last piece. With 24 and 144, a length
        /// of 300 gives 144, 24, 132; 288 gives 144, 144; 100 gives 100.
        /// </summary>
        private static IEnumerable<float> GetSubRails(float length, float minLength, float maxLength)
        {
            List<float> SubRails = new List<float>();
            float Length = length;
            for (; Length.Equals(maxLength) || Length >= (minLength + maxLength); Length -= maxLength)
            {
                SubRails.Add(maxLength);
            }
            if (Length > maxLength)
            {
                SubRails.Add(minLength);
                Length -= minLength;
                SubRails.Add(Length);
            }
            else if (!Length.Equals(0.00f))
            {
                SubRails.Add(Length);
            }
            return SubRails;
        }
    }
}
