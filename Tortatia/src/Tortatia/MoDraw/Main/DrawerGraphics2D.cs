/*
 * Records GenericGraphics2D drawing calls into the DrawingNET Drawing held in the public Drawing
 * field. Every coordinate first passes through the base class's ConvertPoint or
 * GetConvertedArrayPoints, so the active transform is applied before a value is stored. Lines,
 * points, polygons and text are recorded, while Clear and DrawPicture add nothing.
 */
using OpenTK;
using System.Collections.Generic;
using System.Drawing;
using Foundation;
using Foundation.Canvas;
using DrawingNET;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class DrawerGraphics2D : GenericGraphics2D
    {
        public Drawing Drawing = new Drawing();

        public override void Clear(Color Color)
        {
        }

        public override void DrawLineDirect(float X1, float Y1, float X2, float Y2)
        {
            var point1 = ConvertPoint(new PointF(X1, Y1));
            var point2 = ConvertPoint(new PointF(X2, Y2));
            Drawing.DrawLine(point1.X, point1.Y, point2.X, point2.Y);
        }

        public override void DrawPicture(Image Image, float X, float Y, float Width, float Height)
        {
        }

        public override void DrawPoint(float X, float Y)
        {
            var point = ConvertPoint(new PointF(X, Y));
            // A point is stored as a zero-length line that starts and ends at the same converted
            // position.
            Drawing.DrawLine(point.X, point.Y, point.X, point.Y);
        }

        public override void DrawPolygon(GenericCollection<PointF> Points)
        {
            // The converted 2D points become Vector3 values with Z fixed at 0, because
            // Drawing.DrawPolygon takes 3D vertices.
            var list = new List<Vector3>();
            foreach (var pt2d in GetConvertedArrayPoints(Points)) {
                list.Add(new Vector3(pt2d.X, pt2d.Y, 0));
            }

            Drawing.DrawPolygon(list);
        }

        public override void DrawTextDirect(float X, float Y, float Angle, string Text)
        {
            var point = ConvertPoint(new PointF(X, Y));
            Drawing.DrawText(point.X, point.Y, 0, Text);
        }

        public override void FillPolygon(GenericCollection<PointF> Points)
        {
            var list = new List<Vector3>();
            foreach (var pt2d in GetConvertedArrayPoints(Points)) {
                list.Add(new Vector3(pt2d.X, pt2d.Y, 0));
            }

            Drawing.DrawPolygon(list);
        }

        public override SizeF GetTextSize(string text)
        {
            // Width is estimated at one unit per character, with a height of 1. For example,
            // "Wall" gives 4×1, and null or empty text gives 1×1 rather than a zero width.
            if (string.IsNullOrEmpty(text)) {
                return new SizeF(1, 1);
            }

            return new SizeF(text.Length, 1);
        }
    }
}
