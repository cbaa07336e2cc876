/*
 * A GenericGraphics2D that records lines, polylines, polygons and text into an IAutocadOutput from
 * the platform factory instead of painting them. Every coordinate goes through ConvertPoint before
 * it is stored. Pictures and points are dropped, and text is forwarded without a background.
 * NewDocument or Clear empties the output, and Save writes it to a file.
 */
using System.Collections.Generic;
using System.Drawing;

using Utils.Core;

using Foundation.Platform;
using System;

namespace Foundation.Canvas
{
    public class DXFGraphics2D : GenericGraphics2D
    {
        private readonly IAutocadOutput _autocadOutput = Platform.Factory.CreateAutocadOutput();

        /// <summary>
        /// Applied to TextHeight for the stored text height, the line spacing and the measured
        /// size, so all three agree.
        /// </summary>
        private readonly float _textScale = 0.5f;

        public DXFGraphics2D()
        {
            IsPrinter = true;
            IsPreview = true;
            SetBkTextColor(Color.White);
        }

        public override void Clear(Color color)
        {
            _autocadOutput.Clear();
        }

        public override void DrawLineDirect(float x1, float y1, float x2, float y2)
        {
            PointF Left = ConvertPoint(new PointF(x1, y1));
            PointF Right = ConvertPoint(new PointF(x2, y2));
            _autocadOutput.AddLine(Left.X, Left.Y, Right.X, Right.Y);
        }

        public override void DrawPicture(Image image, float x, float y, float width, float height)
        {
        }

        public override void DrawPoint(float x, float y)
        {
        }

        public override void DrawPolygon(GenericCollection<PointF> points)
        {
            List<PointF> Points = new List<PointF>();
            foreach (PointF Point in points)
            {
                Points.Add(ConvertPoint(Point));
            }
            _autocadOutput.AddPolyline(Points);
        }

        /// <summary>
        /// Always forwards false for hasBackGround, whatever the caller passed.
        /// </summary>
        public override RectangleF DrawText(float x, float y, string text, bool hasBackGround, TextAlign horzAlign, TextAlign vertAlign, bool isSelected)
        {
            return base.DrawText(x, y, text, false, horzAlign, vertAlign, isSelected);
        }

        /// <summary>
        /// Lines are written top-down, starting one full block height above the converted point.
        /// With TextHeight 10, InterHeight = 10 × 0.5 × 1.1 = 5.5. Two lines then start at Y + 11
        /// and Y + 5.5, each with height 5.
        /// </summary>
        public override void DrawTextDirect(float x, float y, float angle, string text)
        {
            PointF Location = ConvertPoint(new PointF(x, y));
            float InterHeight = TextHeight * _textScale * 1.1f; 
            float TotalHeight = StringService.GetLineCount(text) * InterHeight;
            Location.Y += TotalHeight;
            foreach (var subString in StringService.GetSubStrings(text))
            {
                _autocadOutput.AddText(Location.X, Location.Y, subString, TextHeight * _textScale);
                Location.Y -= InterHeight;
            }
        }

        public override void FillPolygon(GenericCollection<PointF> points)
        {
            List<PointF> Points = new List<PointF>();
            foreach (PointF Point in points)
            {
                Points.Add(ConvertPoint(Point));
            }
            _autocadOutput.AddPolygon(Points);
        }

        /// <summary>
        /// Estimates the size from character counts, with each character as wide as the scaled
        /// height. At TextHeight 10, two lines whose widest has 3 characters give 3 × 5 = 15 by 2 ×
        /// 5 = 10.
        /// </summary>
        public override SizeF GetTextSize(string text)
        {
            int w = StringService.GetWidestSubString(text).Length;
            int h = StringService.GetLineCount(text);
            float width = w * TextHeight * _textScale;
            float height = h * TextHeight * _textScale;
            return new SizeF(width, height);
        }

        public void NewDocument()
        {
            _autocadOutput.Clear();
        }

        /// <summary>
        /// Any exception from writing is caught and reported as false.
        /// </summary>
        public bool Save(string fileName)
        {
            try
            {
                _autocadOutput.Save(fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
