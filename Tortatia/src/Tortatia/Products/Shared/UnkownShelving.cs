/*
 * Draws shelving of unknown kind as an outlined box whose height is the section's shelving height,
 * with a two-line "UNKNOWN SHELVING" label at its center. The front view is as wide as the
 * carriage, while the side view uses the section's Height as its width.
 */
using Foundation.Canvas;
namespace Tortatia.Products.Shared
{
    public class UnkownShelving : AbstractShelving
    {
        public override void DrawFront(IGraphics2D G, ElevationContext context)
        {
            float carriageWidth = context.Section.Carriage.GetCarriageWidth();
            G.DrawRectangle(0f, 0f, carriageWidth, context.Section.ShelvingHeight.Value);
            G.DrawText(carriageWidth / 2f, context.Section.ShelvingHeight.Value / 2f, Foundation.Globalization.GetDocumentText("UNKNOWN\r\nSHELVING"), true);
        }
        public override void DrawSide(IGraphics2D G, ElevationContext context)
        {
            G.DrawRectangle(0f, 0f, context.Section.Height, context.Section.ShelvingHeight.Value);
            G.DrawText(context.Section.Height / 2f, context.Section.ShelvingHeight.Value / 2f, Foundation.Globalization.GetDocumentText("UNKNOWN\r\nSHELVING"), true);
        }
    }
}
