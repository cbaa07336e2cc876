/*
 * Defines the up-front shelf type: blank names and codes, thickness fixed at HEIGHT, zero height
 * and no available depths.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.UpFront
{
    public class UpFrontShelf : AbstractShelf
    {
        public const string CODE = "UPFRONT";
        public const float HEIGHT = 6.8125f;

        public UpFrontShelf()
        {
            this.PrivateName = "";
            this.PrivateShortName = "";
            this.PrivateProductCode = "";
            this.PrivateDescription = "";

            this.PrivateThickness = UpFrontShelf.HEIGHT;
            this.PrivateHeight = 0;
        }

        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            // Draws a translucent green band using PrivateHeight, which is 0 as constructed.
            G.DrawRectangle(X, Y, Width, this.PrivateHeight, Color.Transparent, Color.FromArgb(200, 0, 100, 0));
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Returns an empty sequence, so no depth can be picked for this shelf.
            yield break;
        }

        public override RectangleF GetZone(bool IsSide)
        {
            return new RectangleF(0, 0, this.Shelf.Width, this.PrivateHeight);
        }
    }
}
