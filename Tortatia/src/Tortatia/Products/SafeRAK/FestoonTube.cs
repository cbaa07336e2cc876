/*
 * Draws a tube's front view as two white bars with a shelving piece on top, and stores the wire
 * anchors as it draws, so they are valid only after DrawFront runs.
 */
using FestoonTopShelving = Tortatia.Products.SafeRAK60Gen2.FestoonTopShelving;
namespace Tortatia.Products.SafeRAK
{
    using global::MoDraw;

    public class FestoonTube : Product
    {
        public double RackingHeight { get; set; }
        public Foundation.Drawing.Vector2 WireAnchorLeft { get; set; }
        public Foundation.Drawing.Vector2 WireAnchorRight { get; set; }

        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(-6, 49.14);
            // The bars fill the span between the 49.14 base offset and the 10.96 top piece, so a
            // RackingHeight of 200 gives h = 139.9.
            double h = this.RackingHeight - 49.14 - 10.96;
            drawer.SetBackColor(Color.White);
            drawer.DrawFillRectangle(-3.0 + 0.75, 0, 1.5, h);
            drawer.DrawFillRectangle(0 + 0.75, 0, 1.5, h);
            drawer.Restore();

            drawer.Save();
            drawer.Translate(-6, this.RackingHeight);
            drawer.Translate(-3 + -1.5, -10.96);
            new FestoonTopShelving().DrawFront(drawer);

            // Reads the points under the current translations, so this must come before Restore.
            this.WireAnchorLeft = drawer.GetAbsolute(3 - 0 + 0, 10 - 0.625);
            this.WireAnchorRight = drawer.GetAbsolute(6 - 0 + 0, 10 - 0.625);
            drawer.Restore();
        }
    }
}
