/*
 * Records drawing calls as SVG elements in an in-memory XML document. Each line, polygon, fill and
 * text call maps its points through ConvertPoint and appends one element to the root; pictures,
 * points and Clear add nothing. The constructor scales Y by -1, and Save negates Y again when it
 * writes the viewBox. Every element is built inside RunInvariant, so numbers are written with a
 * period as the decimal separator.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using Utils.Core;

namespace Foundation.Canvas
{
    public class SvgGraphics2D : GenericGraphics2D
    {
        /// <summary>
        /// NewDocument replaces the root, which drops every element drawn so far.
        /// </summary>
        public XmlDocument Document { get; }

        /// <summary>
        /// The getter divides the stored height by 1.5, while the setter stores the value as given,
        /// so setting 12 reads back as 8.
        /// </summary>
        public override float TextHeight
        {
            get => Context.TextHeight / 1.5f;
            set => Context.TextHeight = value;
        }

        public SvgGraphics2D()
        {
            // Document must exist before NewDocument loads the empty root into it.
            Document = new XmlDocument();
            NewDocument();
            IsPrinter = true;
            IsPreview = true;
            SetBkTextColor(Color.White);
            Scale(1, -1);
            SetOriginMatrix();
        }

        /// <summary>
        /// Black, fully transparent and partly transparent colors pass through; any other opaque
        /// color becomes white, so opaque red is written as #FFFFFF.
        /// </summary>
        protected Color GetActiveColor(Color color)
        {
            if (color.R == 0 & color.G == 0 & color.B == 0 | color.A == 0) return color;
            if (color.A != 255) return color;
            return Color.White;
        }

        public override void Clear(Color color)
        {
        }

        public override void DrawLineDirect(float x1, float y1, float x2, float y2)
        {
            PointF P1 = ConvertPoint(new PointF(x1, y1));
            PointF P2 = ConvertPoint(new PointF(x2, y2));
            SvgDrawLine(P1.X, P1.Y, P2.X, P2.Y);
        }

        private void SvgDrawLine(float x1, float y1, float x2, float y2)
        {
            RunInvariant(() =>
            {
                XmlElement Element = Document.CreateElement("line", "http://www.w3.org/2000/svg");
                float PenWidth = GetPenWidth();
                Element.SetAttribute("x1", string.Format("{0}", x1));
                Element.SetAttribute("y1", string.Format("{0}", y1));
                Element.SetAttribute("x2", string.Format("{0}", x2));
                Element.SetAttribute("y2", string.Format("{0}", y2));
                Element.SetAttribute("stroke-width", string.Format("{0}", PenWidth));
                Element.SetAttribute("stroke", GetColor(Context.ForeColor));
                Document.DocumentElement.AppendChild(Element);
            });
        }

        public override void DrawPicture(Image image, float x, float y, float width, float height)
        {
        }

        public override void DrawPoint(float x, float y)
        {
        }

        public override void DrawPolygon(GenericCollection<PointF> points)
        {
            GenericCollection<PointF> List = new GenericCollection<PointF>();
            foreach (PointF PtItem in points) List.Add(ConvertPoint(PtItem));
            // The path is an outline only: the stroke is the fore color and the fill is
            // transparent.
            SvgDrawPath(List, GetPenWidth(), GetColor(Context.ForeColor), "transparent");
        }

        public override void DrawTextDirect(float x, float y, float angle, string text)
        {
            PointF Coordinates = ConvertPoint(new PointF(x, y));
            SvgDrawText(Coordinates.X, Coordinates.Y, text, TextHeight, angle);
        }

        private void SvgDrawText(float x, float y, string subText, float textHeight, float angle)
        {
            RunInvariant(() =>
            {
                // The estimated size places the text: translate to the point, rotate by angle,
                // then translate by (width / 4, -height). Example: a 2-character line at
                // TextHeight 8 measures 16 by 8, which gives translate(4, -8).
                SizeF TextSize = GetTextSize(subText);

                XmlElement Element = Document.CreateElement("text", "http://www.w3.org/2000/svg");
                string[] SubStrings = StringService.GetSubStrings(subText);
                Element.SetAttribute("dy", string.Format("{0}", 0));

                if (Context.IsTextRotated)
                {
                    Element.SetAttribute("x", string.Format("{0}", 0));
                    Element.SetAttribute("y", string.Format("{0}", 0));
                    Element.SetAttribute("transform", string.Format("translate({0}, {1}) rotate({2}) translate({3}, {4})", x, y, angle, TextSize.Width / 4.0f, -TextSize.Height));
                }
                else
                {
                    Element.SetAttribute("x", string.Format("{0}", 0));
                    Element.SetAttribute("y", string.Format("{0}", 0));
                    Element.SetAttribute("transform", string.Format("translate({0}, {1}) rotate({2}) translate({3}, {4})", x, y, angle, TextSize.Width / 4.0f, -TextSize.Height));
                }

                Element.SetAttribute("fill", GetColor(Context.TextColor));
                Element.SetAttribute("font-size", string.Format("{0}", textHeight));

                // Each line gets its own tspan, reset to x = 0 and shifted by dy = textHeight so
                // the lines stack; each line is trimmed.
                foreach (string SubString in SubStrings)
                {
                    XmlElement ChildElement = Document.CreateElement("tspan", "http://www.w3.org/2000/svg");
                    ChildElement.SetAttribute("x", string.Format("{0}", 0));
                    ChildElement.SetAttribute("dy", string.Format("{0}", textHeight));
                    ChildElement.InnerText = SubString.Trim();
                    Element.AppendChild(ChildElement);
                }

                Document.DocumentElement.AppendChild(Element);
            });
        }

        public override void FillPolygon(GenericCollection<PointF> points)
        {
            // Nothing is written when the back color is empty; otherwise the stroke is transparent
            // and the fill is the back color.
            if (Context.BackColor.IsEmpty) return;
            GenericCollection<PointF> List = new GenericCollection<PointF>();
            foreach (PointF PtItem in points) List.Add(ConvertPoint(PtItem));
            SvgDrawPath(List, GetPenWidth(), "transparent", GetColor(Context.BackColor));
        }

        private void SvgDrawPath(GenericCollection<PointF> points, float penWidth, string foreGround, string backGround)
        {
            RunInvariant(() =>
            {
                XmlElement Element = Document.CreateElement("path", "http://www.w3.org/2000/svg");
                // The first point becomes a move command, the rest become line commands, and Z
                // closes the shape: (0, 0), (1, 0), (1, 1) give M 0 0 L 1 0 L 1 1 Z. With no
                // points, d holds only spaces and Z.
                string Start = string.Join(" ", points.Take(1).Select(p => string.Format("M {0} {1}", p.X, p.Y)));
                string Controls = string.Join(" ", points.Skip(1).Select(p => string.Format("L {0} {1}", p.X, p.Y)));
                Element.SetAttribute("d", Start + " " + Controls + " Z");
                Element.SetAttribute("stroke", foreGround);
                Element.SetAttribute("stroke-width", string.Format("{0}", penWidth));
                Element.SetAttribute("fill", backGround);
                Document.DocumentElement.AppendChild(Element);
            });
        }

        /// <summary>
        /// Writes the mapped color as hex #RRGGBB; alpha is dropped.
        /// </summary>
        private string GetColor(Color color)
        {
            color = GetActiveColor(color);
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        private float GetPenWidth()
        {
            // A zero pen width is written as 0.1.
            if (Context.PenWidth != 0f) return Context.PenWidth;
            return 0.1f;
        }

        /// <summary>
        /// The size is an estimate: width is the character count of the widest line times
        /// TextHeight, and height is the line count times TextHeight. Example: a widest line of 5
        /// characters, 2 lines and TextHeight 8 give 40 by 16.
        /// </summary>
        public override SizeF GetTextSize(string text)
        {
            float Width = StringService.GetWidestSubString(text).Length * TextHeight;
            float Height = StringService.GetLineCount(text) * TextHeight;
            return new SizeF(Width, Height);
        }

        public void NewDocument()
        {
            Document.LoadXml("<svg xmlns=\"http://www.w3.org/2000/svg\"></svg>");
        }

        public void Save(string fileName, RectangleF bounds)
        {
            RunInvariant(() =>
            {
                // Because Y is flipped, min-y is -Y - Height: bounds at Y 10 with Height 20 give
                // min-y -30.
                Document.DocumentElement.SetAttribute("viewBox", string.Format("{0} {1} {2} {3}", bounds.X, -bounds.Y - bounds.Height, bounds.Width, bounds.Height));
                Document.Save(fileName);
            });
        }

        /// <summary>
        /// Runs the action under the invariant culture; the previous culture is restored even when
        /// the action throws.
        /// </summary>
        private void RunInvariant(Action action)
        {
            CultureInfo CurrentCultureInfo = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                action();
            }
            finally
            {
                CultureInfo.CurrentCulture = CurrentCultureInfo;
            }
        }
    }
}
