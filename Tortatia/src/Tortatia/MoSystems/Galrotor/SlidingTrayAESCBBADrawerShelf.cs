/*
 * Base version of the sliding comic book box kit. It lifts the generic sliding tray by BaseHeight
 * and adds end brackets and a kick strip under it. The 2D front and side drawings stack a base
 * block, the shelf band and a thin 4-high strip, all starting 0.25 below y. It reports itself as a
 * base shelf and formats its code from the floored width and depth.
 */
using Foundation.Canvas;
using Tortatia.MoDesigner;
using Tortatia.MoSystems.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class SlidingTrayAESCBBADrawerShelf : GenericSlidingBDTrayDrawerShelf
    {
        public const string Id = "AESCBBA";
        protected const float BaseHeight = 3f;

        public SlidingTrayAESCBBADrawerShelf()
        {
            PrivateShortName = Id;
            PrivateName = "AETNA SLIDING COMIC BOOK BOX BASE KIT";
            PrivateDescription = "AETNA SLIDING COMIC BOOK BOX BASE KIT";
            PrivateProductCode = "AESCBB.{0:8TH}.{1:8TH}A";

            CodeName = Id;
            IsGalrotor = true;
        }

        public override bool HasDividerOption()
        {
            return false;
        }

        public override void DrawFrontLeft(IGraphics2D drawer, float x, float y, float depth)
        {
            DrawFrontStandard(drawer, x, y, depth);
            // The left front adds one extra shelf-thickness rectangle at base level, on top of the
            // standard drawing that the right front also uses.
            drawer.DrawRectangle(x, y - 0.25f, depth, PrivateThickness);
        }

        public override void DrawFrontRight(IGraphics2D drawer, float x, float y, float depth)
        {
            DrawFrontStandard(drawer, x, y, depth);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // The outer outline covers the base, the shelf thickness and the 4-high strip. The
            // second rectangle marks the shelf band that starts BaseHeight up.
            drawer.DrawRectangle(x, y - 0.25f, width, PrivateThickness + 4 + BaseHeight);
            drawer.DrawRectangle(x, y - 0.25f + BaseHeight, width, PrivateThickness);
        }
        public override bool IsBaseShelf()
        {
            return true;
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            // Save and Restore keep the BaseHeight lift limited to the base-class render, so the
            // brackets and kick strip start back at z = 0.
            drawer.Save();
            drawer.Translate(0, 0, BaseHeight);
            base.Render(drawer);
            drawer.Restore();
            var endBracket = new BaseEndBracket();
            endBracket.SetSize(0, Shelf.Depth, 0);

            drawer.Save();
            drawer.Translate(0, 11f / 16, 0);
            endBracket.Render(drawer);
            // Translations add up inside one Save, so the second bracket ends up at 11/16 + Width
            // - 1. For a 36-wide shelf, that places the brackets at 0.6875 and 35.6875.
            drawer.Translate(0, Shelf.Width - 1, 0);
            endBracket.Render(drawer);
            drawer.Restore();

            var kickStrip = new KickStrip();
            // The kick strip is shortened by 11/16 (35.3125 for a width of 36) and is BaseHeight
            // tall.
            kickStrip.SetSize(Shelf.Width - 11f / 16, 0, BaseHeight);
            kickStrip.Render(drawer, Shelf.Depth - 11f / 16 - 0.1f, 11f / 32, 0);
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            // From top to bottom: a 0.1 by 4 strip sitting on the shelf band, the shelf band at
            // BaseHeight, then a base block 1 narrower than the depth.
            drawer.DrawRectangle(x, y - 0.25f + PrivateThickness + BaseHeight, 0.1f, 4);
            drawer.DrawRectangle(x, y - 0.25f + BaseHeight, depth, PrivateThickness);
            drawer.DrawRectangle(x, y - 0.25f, depth - 1f, BaseHeight);
        }

        protected override string ProductCode()
        {
            return MoMoney.BOM.Format(PrivateProductCode, Utils.Core.MathService.Floor(Shelf.Width), Utils.Core.MathService.Floor(Shelf.Depth));
        }
    }
}
