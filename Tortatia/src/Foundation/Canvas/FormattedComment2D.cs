/*
 * Replaces Comment2D's text rendering with a boxed label: bold Lucida Console text centred in a
 * white rectangle 10% larger than the text. Behind it sits a black copy offset by 2 as a shadow,
 * and a translucent highlight is added when the label is selected and the drawer is not a printer.
 * DrawText runs its steps in a fixed order. The font must be set before measuring, and ConfigZone
 * must fill TextSize and Zone before the box and the centred text use them.
 */
using System.Drawing;
using Utils.Core;

namespace Foundation.Canvas {
    public class FormattedComment2D : Comment2D {
        private SizeF TextSize;

        /// <summary>
        /// Reports the negation of the parent's angle, or 0 with no parent; assignments are
        /// ignored.
        /// </summary>
        public override float Angle {
            get {
                var parent = Parent;
                if (parent == null) {
                    return 0f;
                }
                return -parent.Angle;
            }
            set { }
        }

        public FormattedComment2D() { }
        public FormattedComment2D(bool isVisible) {
            IsVisible = isVisible;
        }

        protected override void DrawText(IGraphics2D drawer) {
            BeginDraw(drawer);
            ConfigZone(drawer);
            Draw3DRectangle(drawer, Zone);
            // Centres the text inside Zone; e.g. text 100 by 20 gives a 110 by 22 zone and insets
            // of 5 and 1.
            drawer.DrawText(Zone.X + (Zone.Width - TextSize.Width) / 2f, Zone.Y + (Zone.Height - TextSize.Height) / 2f, Text, true, TextAlign.TopLeft, TextAlign.BottomLeft);
            DrawSelected(drawer);
            EndDraw(drawer);
        }
        private void BeginDraw(IGraphics2D drawer) {
            drawer.SetFont(new Font("Lucida Console", 14f, FontStyle.Bold));
        }
        private void ConfigZone(IGraphics2D drawer) {
            TextSize = drawer.GetTextSize(Text);
            var size = Inflate(TextSize, 1.1f);
            // The zone origin adds the item's own X and Y to the offset text point.
            Zone = new RectangleF(X + PtText.X + PtOffset.X, Y + PtText.Y + PtOffset.Y, size.Width, size.Height);
        }
        private void Draw3DRectangle(IGraphics2D drawer, RectangleF rect) {
            drawer.DrawRectangle(rect.X + 2f, rect.Y - 2f, rect.Width, rect.Height, Color.Black, Color.Black);
            drawer.DrawRectangle(rect.X, rect.Y, rect.Width, rect.Height, Color.Black, Color.White);
        }
        private void DrawSelected(IGraphics2D drawer) {
            if (drawer.IsPrinter) {
                return;
            }
            if (!IsSelected) {
                return;
            }
            drawer.DrawRectangle(Zone.X, Zone.Y, Zone.Width, Zone.Height, Color.Red, Color.FromArgb(30, 0, 0, 255));
        }
        private void EndDraw(IGraphics2D drawer) {
            drawer.SetFont(null);
        }
        private SizeF Inflate(SizeF size, float ratio) {
            return new SizeF(size.Width * ratio, size.Height * ratio);
        }
    }
}
