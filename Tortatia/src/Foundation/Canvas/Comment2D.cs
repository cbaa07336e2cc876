/*
 * Draws a text annotation, optionally with a leader line running from PtA through PtB to the text
 * point with an arrow at PtA, or with the text inside a circle. Paint wraps all drawing in
 * drawer.Save/Restore so the text-height changes stay local to this item. Plain text goes through
 * the virtual DrawText, so subclasses can replace the text rendering while Paint still draws the
 * leader and applies the empty-zone fallback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;
using Utils.Serializer;

namespace Foundation.Canvas {
    public class Comment2D : Item2D {
        /// <summary>
        /// Static switch shared by every instance; when false, Paint returns before touching the
        /// drawer.
        /// </summary>
        public static bool DoDraw = true;

        public Arrow Arrow = new Arrow();
        public TextAlign HorzAlign = TextAlign.MiddleCenter;
        public bool HideArrow;
        public bool IsCircled;

        public LinkedPoint PtA = new LinkedPoint();
        public LinkedPoint PtB = new LinkedPoint();
        public LinkedPoint PtText = new LinkedPoint();
        public string Text;
        public float TextHeight;
        public TextAlign VertAlign = TextAlign.MiddleCenter;
        public int ViewID;

        public Comment2D() {
            IsVisible = true;
        }

        /// <summary>
        /// A TextHeight of zero is read as unset, and 6.5 is returned in its place.
        /// </summary>
        public float GetTextHeight() {
            if (TextHeight != 0) {
                return TextHeight;
            }
            return 6.5f;
        }

        public override void Paint(IGraphics2D drawer) {
            if (!DoDraw) {
                return;
            }
            drawer.Save();
            if (TextHeight != 0) {
                drawer.TextHeight = TextHeight;
            }

            // Measured before the TextRatio scaling below, so the circle radius comes from the
            // unscaled size of a "W".
            SizeF realSize = drawer.GetTextSize("W");
            drawer.TextHeight *= Item2D.TextRatio;

            if (IsVisible) {
                // The arrow is set to double-headed on every paint, overriding whatever direction
                // the field held.
                Arrow.eDirection = Arrow.Direction.Double;
                if (!HideArrow) {
                    drawer.DrawLine(PtA.X, PtA.Y, PtB.X, PtB.Y);
                    // The second segment ends at the text point shifted by PtOffset, the same
                    // point the text is drawn at.
                    drawer.DrawLine(PtB.X, PtB.Y, PtText.X + PtOffset.X, PtText.Y + PtOffset.Y);
                    Arrow.Draw(drawer, PtA.X, PtA.Y, GetArrowAngle());
                }

                if (IsCircled) {
                    // The radius is 60% of the larger of the measured width and height; e.g. a 4
                    // by 6 "W" gives max(2.4, 3.6) = 3.6.
                    float radius = realSize.Width * 0.6f;
                    if (Math.Abs(realSize.Height * 0.6d) > radius) {
                        radius = Math.Abs(realSize.Height * 0.6f);
                    }
                    drawer.DrawCircle(PtText.X + PtOffset.X, PtText.Y + PtOffset.Y, radius, Color.Black, Color.White);
                    drawer.DrawText(PtText.X + PtOffset.X, PtText.Y + PtOffset.Y, Text, false);
                }
                else {
                    DrawText(drawer);
                    // When the drawer reports an empty zone, the zone is sized to one "A" and
                    // shifted by its height toward smaller Y; only in that case is the selection
                    // tint drawn here.
                    if (Zone.Width == 0 || Zone.Height == 0) {
                        Zone.Width = drawer.GetTextSize("A").Width;
                        Zone.Height = drawer.GetTextSize("A").Height;
                        Zone.Y -= Zone.Height;
                        if (IsSelected) {
                            drawer.DrawRectangle(Zone.X, Zone.Y, Zone.Width, Zone.Height, Color.Transparent, Color.FromArgb(30, 0, 0, 200));
                        }
                    }
                }
            }
            drawer.Restore();
        }
        public override DialogResult ShowProperties() {
            var form = new PropertyForm();
            form.Init(new PropComment(), this);
            return form.ShowDialog();
        }

        protected virtual void DrawText(IGraphics2D drawer) {
            Zone = drawer.DrawText(PtText.X + PtOffset.X, PtText.Y + PtOffset.Y, Text, true, HorzAlign, VertAlign, IsSelected);
        }
        /// <summary>
        /// Gives the arrow angle at PtA, pointing toward PtB. When PtA and PtB coincide the first
        /// segment has no direction, so it points toward the offset text point instead. E.g. PtA
        /// (0,0) and PtB (10,0) give Atan2(0, 10).
        /// </summary>
        private float GetArrowAngle() {
            if (PtA.IsEqual(PtB)) {
                return MathService.Atan2(PtText.Y + PtOffset.Y - PtA.Y, PtText.X + PtOffset.X - PtA.X);
            }
            return MathService.Atan2(PtB.Y - PtA.Y, PtB.X - PtA.X);
        }
    }
}
