/*
 * Draws a linear dimension that measures the horizontal or vertical distance between PtA and PtB,
 * with the value text at PtText plus PtOffset. Paint first projects both ends onto the dimension
 * line running through the text point and draws extension lines from the measured points to just
 * past that line. It then pushes the text outside the span if it would overlap an end, and draws
 * the dimension line segments, the arrows and finally the text. Whether the text ends up inside
 * the span decides the arrow directions and the extra stub lines, and a PtA lying beyond PtB flips
 * both the segment choice and the arrows. DrawHorizonal and DrawVertical set up the points and the
 * text position and then draw, all in one call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;
using Utils.Geometry;
using Utils.Serializer;

namespace Foundation.Canvas {
    public class Dimension2D : Item2D {
        /// <summary>
        /// Overshoot of the extension lines past the dimension line. It is also the half-width of
        /// the band around each end that the text must stay out of in MustMove.
        /// </summary>
        private const int ExtraLineA = 2;
        /// <summary>
        /// Length of the stub line drawn beyond each end when the text sits outside the span.
        /// </summary>
        private const int ExtraLineB = 3;
        /// <summary>
        /// Gap between an end and the near edge of text that MoveZoneOutside has moved outside the
        /// span.
        /// </summary>
        private const int ExtraLineC = 4;

        /// <summary>
        /// Static switch shared by every instance; CanDraw returns false while it is off.
        /// </summary>
        public static bool DoDraw = true;

        [ExcludeField]
        public ChangedEventHandler Changed;
        [ExcludeField]
        public bool HasBackground = true;

        /// <summary>
        /// Selects which axis GetDimension measures and which coordinate every layout helper
        /// compares; it defaults to Horizontal.
        /// </summary>
        public EnumDimension eDimension;

        /// <summary>
        ///     -1 : Automatique
        /// </summary>
        public float Dimension = -1f;

        /// <summary>
        /// Makes MoveZoneOutside place moved text past PtB instead of past the nearer end.
        /// </summary>
        public bool ExitInverted;

        public TextAlign HorzAlign;
        /// <summary>
        /// When false, MoveZoneOutside leaves the text where it is, even if it overlaps an end.
        /// </summary>
        public bool IsZoneMoveable = true;

        public LinkedPoint PtA = new LinkedPoint();
        public LinkedPoint PtB = new LinkedPoint();
        public LinkedPoint PtText = new LinkedPoint();

        public string Text;

        public float TextHeight;

        public TextAlign VertAlign;

        public int ViewID;

        public Dimension2D() {
            HorzAlign = TextAlign.MiddleCenter;
            VertAlign = TextAlign.MiddleCenter;
        }

        /// <summary>
        /// Only raises Changed, with this dimension as sender; nothing happens when no handler is
        /// attached.
        /// </summary>
        public override void DoubleClick(float x, float y) {
            Changed?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Builds a horizontal dimension of the given width starting at point. The text goes at the
        /// midpoint, shifted by offset along Y, and the dimension is drawn at once.
        /// </summary>
        public void DrawHorizonal(IGraphics2D drawer, PointF point, float width, int offset) {
            eDimension = EnumDimension.Horizontal;

            PtA.Create(point.X, point.Y);
            PtB.Create(point.X + width, point.Y);
            SetDefaultTextPosition(0f, offset);

            Draw(drawer);
        }
        /// <summary>
        /// Vertical counterpart: PtB is at point.Y + length, and the text is shifted from the
        /// midpoint by offsetX and the optional offsetY.
        /// </summary>
        public void DrawVertical(IGraphics2D drawer, PointF point, float length, float offsetX, float offsetY = 0) {
            eDimension = EnumDimension.Vertical;

            PtA.Create(point.X, point.Y);
            PtB.Create(point.X, point.Y + length);
            SetDefaultTextPosition(offsetX, offsetY);

            Draw(drawer);
        }
        /// <summary>
        /// Shifting PtText.X by 0.001 breaks a tie in MoveZoneOutside. With the text exactly
        /// midway, both distances are equal and the &lt;= test picks PtA's side; a nudge to the
        /// right makes PtB nearer when PtA is on the left.
        /// </summary>
        public void ForceTextToLeft() {
            PtText.X -= 0.001f;
        }
        public void ForceTextToRight() {
            PtText.X += 0.001f;
        }

        /// <summary>
        /// Returns the measured span along the chosen axis, passed through MeasureValue.Truncate,
        /// unless Dimension holds an explicit value. E.g. PtA.X 10 and PtB.X 35 on a horizontal
        /// dimension give 25, but with Dimension = 30 it returns 30.
        /// </summary>
        public float GetDimension() {
            float dimension = 0;
            switch (eDimension) {
            case EnumDimension.Horizontal:
                dimension = Math.Abs(PtB.X - PtA.X);
                break;
            case EnumDimension.Vertical:
                dimension = Math.Abs(PtB.Y - PtA.Y);
                break;
            }
            dimension = MeasureValue.Truncate(dimension);

            // -1 is the automatic marker, set by the field initializer and by SetAutoDimension.
            // Any other value, including 0, overrides the measurement.
            if (Dimension == -1f) {
                return dimension;
            }
            return Dimension;
        }
        /// <summary>
        /// True when text centred at x with the given size overlaps a band of ±ExtraLineA around
        /// either end xa or xb. E.g. x 11 and size 4 span 9..13, which overlaps 8..12 around xa 10.
        /// </summary>
        public bool MustMove(float x, float xa, float xb, float size) {
            float zoneA = x - size / 2;
            float zoneB = x + size / 2;

            if (zoneA < xa + ExtraLineA & zoneB > xa - ExtraLineA) {
                return true;
            }
            if (zoneA < xb + ExtraLineA & zoneB > xb - ExtraLineA) {
                return true;
            }
            return false;
        }
        public override void Paint(IGraphics2D drawer) {
            bool invert = false;
            // Checked first, so no colour or line is set on the drawer for a dimension that
            // CanDraw rejects.
            if (!CanDraw()) {
                return;
            }

            drawer.SetBackGround(System.Drawing.Color.Black);
            drawer.SetForeGround(System.Drawing.Color.Black);

            string text = GetText();
            // The text extent used by the overlap and outside tests is the size
            // GeometryService.GetRealSize returns for the drawer's current rotation.
            var textSize = GeometryService.GetRealSize(drawer.GetTextSize(text), drawer.GetRotation());
            // pointA and pointB are the two ends projected onto the dimension line, which passes
            // through the text point.
            PointF pointA = GetAdjustedPoint(PtA);
            PointF pointB = GetAdjustedPoint(PtB);
            PointF pointZone = GetZonePoint();
            PointF deltaA = GetDelta(PtA);
            PointF deltaB = GetDelta(PtB);

            // Extension lines run from the measured points to ExtraLineA past the dimension line,
            // on the side where the text lies.
            drawer.DrawLine(PtA.X, PtA.Y, pointA.X + deltaA.X, pointA.Y + deltaA.Y);
            drawer.DrawLine(PtB.X, PtB.Y, pointB.X + deltaB.X, pointB.Y + deltaB.Y);

            // Text overlapping either end is moved before anything else uses pointZone, so
            // needExtraLine and the segment tests see the final position.
            switch (eDimension) {
            case EnumDimension.Horizontal:
                if (MustMove(pointZone.X, PtA.X, PtB.X, textSize.Width)) {
                    pointZone = MoveZoneOutside(pointZone, textSize);
                }
                break;
            case EnumDimension.Vertical:
                if (MustMove(pointZone.Y, PtA.Y, PtB.Y, textSize.Height)) {
                    pointZone = MoveZoneOutside(pointZone, textSize);
                }
                break;
            }

            // Only text strictly between the projected ends counts as inside. Outside text gets
            // stub lines and the opposite arrow directions below.
            bool needExtraLine = !IsInside(pointZone, pointA, pointB, textSize);

            switch (eDimension) {
            case EnumDimension.Horizontal:
                // invert is true when PtA lies past PtB on the measured axis; it reverses
                // HasA/HasB and every arrow direction.
                invert = PtA.X > PtB.X;
                break;
            case EnumDimension.Vertical:
                invert = PtA.Y > PtB.Y;
                break;
            }

            if (HasA(pointZone, pointA, pointB, invert)) {
                drawer.DrawLine(pointA.X, pointA.Y, pointZone.X, pointZone.Y);
            }
            if (HasB(pointZone, pointA, pointB, invert)) {
                drawer.DrawLine(pointB.X, pointB.Y, pointZone.X, pointZone.Y);
            }

            switch (eDimension) {
            case EnumDimension.Horizontal:
                // With the text outside, a stub of ExtraLineB is drawn beyond the end, and the
                // arrow direction is the opposite of the inside case.
                if (needExtraLine) {
                    drawer.DrawLine(pointA.X, pointA.Y, pointA.X - ExtraLineB, pointA.Y);
                    DrawArrow(drawer, pointA, Arrow.Direction.Left, invert);
                }
                else {
                    DrawArrow(drawer, pointA, Arrow.Direction.Right, invert);
                }

                if (needExtraLine) {
                    drawer.DrawLine(pointB.X, pointB.Y, pointB.X + ExtraLineB, pointB.Y);
                    DrawArrow(drawer, pointB, Arrow.Direction.Right, invert);
                }
                else {
                    DrawArrow(drawer, pointB, Arrow.Direction.Left, invert);
                }
                break;
            case EnumDimension.Vertical:
                if (needExtraLine) {
                    drawer.DrawLine(pointA.X, pointA.Y, pointA.X, pointA.Y - ExtraLineB);
                    DrawArrow(drawer, pointA, Arrow.Direction.Up, invert);
                }
                else {
                    DrawArrow(drawer, pointA, Arrow.Direction.Down, invert);
                }

                if (needExtraLine) {
                    drawer.DrawLine(pointB.X, pointB.Y, pointB.X, pointB.Y + ExtraLineB);
                    DrawArrow(drawer, pointB, Arrow.Direction.Down, invert);
                }
                else {
                    DrawArrow(drawer, pointB, Arrow.Direction.Up, invert);
                }

                break;
            }

            // The text-height changes are bracketed by Save/Restore. Zone is replaced on every
            // paint by the rectangle that DrawText returns.
            drawer.Save();

            if (TextHeight != 0) {
                drawer.TextHeight = TextHeight;
            }

            drawer.TextHeight *= Item2D.TextRatio;
            Zone = drawer.DrawText(pointZone.X, pointZone.Y, text, HasBackground, HorzAlign, VertAlign, IsSelected);

            drawer.Restore();
        }
        public override DialogResult ShowProperties() {
            var form = new PropertyForm();
            form.Init(new PropDimension(), this);
            return form.ShowDialog();
        }

        public void SetAutoDimension() {
            Dimension = -1;
        }
        /// <summary>
        /// Puts the text at the midpoint of PtA and PtB, ignoring PtOffset; e.g. (0,0) and (20,0)
        /// give (10,0).
        /// </summary>
        public void SetDefaultTextPosition() {
            PtText.X = PtA.X + (PtB.X - PtA.X) / 2f;
            PtText.Y = PtA.Y + (PtB.Y - PtA.Y) / 2f;
        }
        public void SetDefaultTextPosition(float offsetX, float offsetY) {
            SetDefaultTextPosition();
            PtText.X += offsetX;
            PtText.Y += offsetY;
        }
        /// <summary>
        /// Painting is skipped when DoDraw is off or the dimension is 0, which covers equal ends
        /// and an explicit 0. It is also skipped when a linked object reports inactive. An unlinked
        /// point gives null from ?., which is not equal to false, so it doesn't block drawing.
        /// </summary>
        private bool CanDraw() {
            if (!DoDraw) {
                return false;
            }
            if (GetDimension() == 0) {
                return false;
            }
            if (PtA.Object2D?.IsActive == false) {
                return false;
            }
            if (PtB.Object2D?.IsActive == false) {
                return false;
            }
            return true;
        }


        /// <summary>
        /// A fresh Arrow is built for each end. With invert, the direction is mirrored on its axis:
        /// Left and Right swap, Up and Down swap.
        /// </summary>
        private void DrawArrow(IGraphics2D drawer, PointF point, Arrow.Direction eDirection, bool invert) {
            var arrow = new Arrow();
            if (invert) {
                switch (eDirection) {
                case Arrow.Direction.Left: eDirection = Arrow.Direction.Right; break;
                case Arrow.Direction.Right: eDirection = Arrow.Direction.Left; break;
                case Arrow.Direction.Up: eDirection = Arrow.Direction.Down; break;
                case Arrow.Direction.Down: eDirection = Arrow.Direction.Up; break;
                }
            }
            arrow.eDirection = eDirection;
            arrow.Draw(drawer, point.X, point.Y);
        }

        /// <summary>
        /// Projects a measured point onto the dimension line. A horizontal dimension keeps X and
        /// takes the text point's Y; a vertical one keeps Y and takes its X.
        /// </summary>
        private PointF GetAdjustedPoint(LinkedPoint point) {
            var pointA = new PointF(point.X, point.Y);

            switch (eDimension) {
            case EnumDimension.Horizontal:
                pointA.Y = (PtText.Y + PtOffset.Y);
                break;
            case EnumDimension.Vertical:
                pointA.X = (PtText.X + PtOffset.X);
                break;
            }
            return pointA;
        }
        /// <summary>
        /// Gives the sign of the ExtraLineA overshoot: -2 when the text point is at a smaller
        /// coordinate than the measured point on the cross axis, +2 otherwise. This keeps extension
        /// lines passing the dimension line toward the text.
        /// </summary>
        private PointF GetDelta(LinkedPoint point) {
            var delta = new PointF();

            switch (eDimension) {
            case EnumDimension.Horizontal:
                if (GetZonePoint().Y < point.Y) {
                    delta.Y = -ExtraLineA;
                }
                else {
                    delta.Y = ExtraLineA;
                }
                break;
            case EnumDimension.Vertical:
                if (GetZonePoint().X < point.X) {
                    delta.X = -ExtraLineA;
                }
                else {
                    delta.X = ExtraLineA;
                }
                break;
            }

            return delta;
        }
        /// <summary>
        /// A non-empty custom Text wins; otherwise the measured or explicit value is formatted by
        /// the unit system.
        /// </summary>
        private string GetText() {
            if (!string.IsNullOrEmpty(Text)) {
                return Text;
            }
            return Foundation.UnitSystem.Measure.Format(GetDimension());
        }
        private PointF GetZonePoint() {
            return new PointF(PtText.X + PtOffset.X, PtText.Y + PtOffset.Y);
        }
        /// <summary>
        /// True when the text lies before pointB on the axis, flipped when inverted.
        /// </summary>
        private bool HasA(PointF pointZone, PointF pointA, PointF pointB, bool inverted) {
            bool value = false;

            switch (eDimension) {
            case EnumDimension.Horizontal:
                if (pointZone.X < pointB.X) {
                    value = true;
                }
                break;
            case EnumDimension.Vertical:
                if (pointZone.Y < pointB.Y) {
                    value = true;
                }
                break;
            }

            if (inverted) {
                value = !value;
            }

            return value;
        }
        /// <summary>
        /// Mirror of HasA: true when the text lies past pointA, flipped when inverted.
        /// </summary>
        private bool HasB(PointF pointZone, PointF pointA, PointF pointB, bool inverted) {
            bool value = false;

            switch (eDimension) {
            case EnumDimension.Horizontal:
                if (pointZone.X > pointA.X) {
                    value = true;
                }
                break;
            case EnumDimension.Vertical:
                if (pointZone.Y > pointA.Y) {
                    value = true;
                }
                break;
            }

            if (inverted) {
                value = !value;
            }
            return value;
        }
        /// <summary>
        /// The comparisons are strict, so text exactly on an end counts as outside.
        /// </summary>
        private bool IsInside(PointF pointZone, PointF pointA, PointF pointB, SizeF size) {
            float minor;
            float major;

            switch (eDimension) {
            case EnumDimension.Horizontal:
                minor = Math.Min(pointA.X, pointB.X);
                major = Math.Max(pointA.X, pointB.X);
                if (pointZone.X > minor & pointZone.X < major) {
                    return true;
                }
                break;
            case EnumDimension.Vertical:
                minor = Math.Min(pointA.Y, pointB.Y);
                major = Math.Max(pointA.Y, pointB.Y);
                if (pointZone.Y > minor & pointZone.Y < major) {
                    return true;
                }
                break;
            }
            return false;
        }

        /// <summary>
        /// Centres the text beyond the nearer end, ExtraLineC clear of it plus half the text size.
        /// Ties go to PtA, and ExitInverted forces PtB. E.g. A.X 0, B.X 20, text at 8 and 10 wide:
        /// A is nearer, so X becomes 0 - 4 - 5 = -9.
        /// </summary>
        private PointF MoveZoneOutside(PointF pointZone, SizeF size) {
            if (!IsZoneMoveable) {
                return pointZone;
            }

            switch (eDimension) {
            case EnumDimension.Horizontal:
                if (Math.Abs(pointZone.X - PtA.X) <= Math.Abs(pointZone.X - PtB.X) & !ExitInverted) {
                    pointZone.X = PtA.X - ExtraLineC - size.Width / 2;
                }
                else {
                    pointZone.X = PtB.X + ExtraLineC + size.Width / 2;
                }
                break;
            case EnumDimension.Vertical:
                if (Math.Abs(pointZone.Y - PtA.Y) <= Math.Abs(pointZone.Y - PtB.Y) & !ExitInverted) {
                    pointZone.Y = PtA.Y - ExtraLineC - size.Height / 2;
                }
                else {
                    pointZone.Y = PtB.Y + ExtraLineC + size.Height / 2;
                }
                break;
            }
            return pointZone;
        }

        public delegate void ChangedEventHandler(object sender, EventArgs e);

        public enum EnumDimension { Horizontal, Vertical };
    }
}
