/*
 * Describes a shelf with zero thickness and no comment. In views it draws only two small filled
 * black blocks at the ends of its span, and nothing in the full-depth front view. Its product code
 * joins the short name set in the constructor, the shelf's width and depth as two-digit numbers,
 * and a suffix looked up from the shelving for that short name and shelf. The shelf code for any
 * section is just the short name.
 */
using Foundation.Canvas;
using Tortatia.MoSystems.SmartShelf;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Main
{
    public class HookShelf : SmartShelfShelf
    {
        public HookShelf()
        {
            PrivateName = "Hook shelf";
            PrivateShortName = "HOOK";
            PrivateDescription = "HOOK SHELF";
            PrivateThickness = 0f;
            HasComment = false;
        }

        /// <summary>
        /// Left empty, so the full-depth front view shows nothing for this shelf.
        /// </summary>
        public override void DrawFrontFullDepth(IGraphics2D G, float X, float Y, float Depth)
        {
        }

        /// <summary>
        /// Each block is 2 wide and spans from Y - 0.25 to Y. One block starts at X and the other
        /// ends at X + Width.
        /// </summary>
        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            G.DrawRectangle(X, Y - 0.25f, 2f, 0.25f, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
            G.DrawRectangle(X + Width - 2f, Y - 0.25f, 2f, 0.25f, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
        }

        public override System.Drawing.PointF GetCommentPoint()
        {
            return new System.Drawing.PointF(5f, Thickness - 0.125f);
        }

        public override string GetShelfCode(Section Section)
        {
            return ShortName;
        }

        protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
        {
            G.DrawRectangle(X, Y - 0.25f, 2f, 0.25f, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
            G.DrawRectangle(X + Depth - 2f, Y - 0.25f, 2f, 0.25f, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
        }

        protected override string ProductCode()
        {
            // A width of 48 and a depth of 12 give "HOOK4812" followed by the suffix. The "00"
            // format pads single digits to two and rounds fractions, and values of 100 or more
            // take three digits.
            return PrivateShortName + (string.Format("{0:00}", Shelf.Width) + string.Format("{0:00}", Shelf.Depth)) + SmartShelfShelving.GetSuffix(PrivateShortName, Shelf);
        }
    }
}
