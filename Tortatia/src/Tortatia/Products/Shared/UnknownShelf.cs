/*
 * Represents a shelf of unknown kind. It is described as "SHELF UNKNOWN", has a thickness of 5,
 * and draws a light gray box with that label in both its side and front views. Book support is
 * never offered, the reference shelf option always is, and wire book support is offered unless the
 * shelf is a drawer.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using static Foundation.UnitSystem;
using Tortatia.MoMoney;
namespace Tortatia.Products.Shared
{
    public class UnknownShelf : AbstractShelf
    {
        public UnknownShelf()
        {
            PrivateDescription = "SHELF UNKNOWN";
            PrivateThickness = 5f;
        }
        /// <summary>
        /// The box is always 10 high whatever the depth. The front view below uses Depth as its
        /// width instead of Width.
        /// </summary>
        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            G.DrawRectangle(X, Y, Width, 10.0, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
            G.DrawText(X, Y, Foundation.Globalization.GetDocumentText("SHELF UNKNOWN"), false);
        }
        public override IEnumerable<float> GetAvailableDepths()
        {
            return GetAvailableDepths(0f, 0f);
        }
        public override bool HasBookSupportOption()
        {
            return false;
        }
        public override bool HasReferenceShelfOption()
        {
            return true;
        }
        public override bool HasWireBookSupportOption()
        {
            return !IsDrawer();
        }
        protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
        {
            G.DrawRectangle(X, Y, Depth, 10.0, global::System.Drawing.Color.Black, global::System.Drawing.Color.LightGray);
            G.DrawText(X, Y, Foundation.Globalization.GetDocumentText("SHELF UNKNOWN"), false);
        }
    }
}
