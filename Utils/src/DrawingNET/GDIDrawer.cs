/*
 * Renders nodes onto a System.Drawing Graphics. Vertices pass through the inherited matrix stack,
 * polygons are filled then outlined, and text is scaled with the current zoom. The parameterless
 * constructor targets a throwaway 1×1 bitmap, so drawing through it still fills TextNode.Measure
 * but shows nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using OpenTK;

namespace DrawingNET {
    public class GDIDrawer : Drawer {
        readonly Graphics G;
        /// <summary>
        /// Left at 0 unless set; GDI+ draws a zero-width pen as a one-pixel line, so outlines do
        /// not thicken when zooming.
        /// </summary>
        float MinimumPenWidth;
        /// <summary>
        /// Empty means no color substitution in GetColor.
        /// </summary>
        Color OpaqueColor = Color.Empty;

        public GDIDrawer() {
            var b = new Bitmap(1, 1);
            G = Graphics.FromImage(b);
        }

        public GDIDrawer(Graphics g) {
            G = g;
            G.SmoothingMode = SmoothingMode.AntiAlias;
            G.TextRenderingHint = TextRenderingHint.AntiAlias;
        }

        public override void DrawPolygon(PolygonNode polygon) {
            var points = new List<PointF>();
            foreach (Vector3 v in polygon.Vectors) {
                points.Add(CreatePoint(v));
            }

            var brush = new SolidBrush(GetColor((Color)polygon.BackColor));
            var pen = new Pen(GetColor(polygon.ForeColor), MinimumPenWidth);
            pen.LineJoin = LineJoin.Bevel;
            // Fill comes before outline so the edge stays visible on top of the fill.
            G.FillPolygon(brush, points.ToArray());
            G.DrawPolygon(pen, points.ToArray());
        }

        public override void DrawText(TextNode text) {
            if (string.IsNullOrEmpty(text.Text))
                return;

            var style = FontStyle.Regular;
            if (text.FontBold) {
                style |= FontStyle.Bold;
            }

            if (text.FontItalic) {
                style |= FontStyle.Italic;
            }

            if (text.FontUnderline) {
                style |= FontStyle.Underline;
            }

            PointF p = CreatePoint(text.Position);
            // Font size follows zoom: size 2 at a scale of 8 gives a 16-unit font.
            var f = new Font(text.FontName, text.FontSize * GetScale(), style);
            Brush brush = new SolidBrush(text.Color);
            text.Measure = G.MeasureString(text.Text, f);
            Matrix oldmatrix = G.Transform;
            G.TranslateTransform(p.X, p.Y);
            // The surface flips Y for bottom-up coordinates, which would draw glyphs upside down,
            // so the text is flipped back locally around its anchor point.
            G.ScaleTransform(1, -1);
            // Shifting by half the measured height centers the text vertically on its anchor.
            G.DrawString(text.Text, f, brush, new PointF(0, -(text.Measure.Height / 2)));
            G.Transform = oldmatrix;
        }

        public void SetMinimumPenWidth(float width) {
            MinimumPenWidth = width;
        }

        public void SetOpaqueColor(Color color) {
            OpaqueColor = color;
        }

        Color GetColor(Color color) {
            // With OpaqueColor set, every fully opaque color other than Color.Black becomes
            // OpaqueColor, e.g. white fills take the surface background. Color.Equals also
            // compares how a color was made, so an ARGB-built black is replaced too.
            if (OpaqueColor.IsEmpty) {
                return color;
            }

            if (color.Equals(Color.Black)) {
                return color;
            }

            if (color.A != 255) {
                return color;
            }

            return OpaqueColor;
        }

        float GetScale() {
            Vector4 v0 = new Vector4(Vector4.Transform(new Vector4(new Vector3(0, 0, 0), 1), Matrix));
            Vector4 v1 = new Vector4(Vector4.Transform(new Vector4(new Vector3(1, 0, 0), 1), Matrix));
            // Length in x and y of a unit step after transform, so rotation and mirroring do not
            // change it.
            float dx = v1.X - v0.X;
            float dy = v1.Y - v0.Y;
            // Example: a scale of 4 combined with a 90° rotation gives a step of (0, 4), and the
            // length is 4.
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
