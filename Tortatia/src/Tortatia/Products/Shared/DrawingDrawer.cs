/*
 * Adapts the IDrawer interface onto a DrawingNET Drawing, forwarding only lines and text and
 * treating every other call as a no-op. Colours, fonts, pens and transforms are not tracked, so
 * output always lands at the raw coordinates given.
 */
using System.Drawing;
using DrawingNET;
using Foundation.Drawing;

namespace Tortatia.Products.Shared
{
	public class DrawingDrawer : IDrawer
	{
		public bool IsTextRotated { get; set; }

		/// <summary>
		/// Target that receives every forwarded line and string.
		/// </summary>
		private readonly Drawing Drawing;
		/// <summary>
		/// Only stored and returned; it does not change what is drawn.
		/// </summary>
		private string View;

		public DrawingDrawer(Drawing drawing)
		{
			Drawing = drawing;
		}

		public void SetAnnotationPrefix(string prefix)
		{

		}

		public void DrawDimensionHorizontal(string name,double x, double y, double size, double offset, string text)
		{
		}

		public void DrawDimensionVertical(string name,double x, double y, double size, double offset, string text)
		{
		}

		public void DrawFillPath(Vector2[] points)
		{

		}

		public void DrawFillRectangle(double x, double y, double width, double height)
		{

		}

		public void DrawLegend(double x, double y, string title)
		{

		}

		public void DrawImage(System.Drawing.Image image, double width, double height)
		{
		}

		public void DrawLine(double x1, double y1, double x2, double y2)
		{
			// Coordinates narrow from double to float, so very precise values lose digits.
			Drawing.DrawLine((float)x1, (float)y1, (float)x2, (float)y2);
		}

		public void DrawPath(Vector2[] points)
		{
		}

		public void DrawRectangle(double x, double y, double width, double height)
		{
		}

		public void DrawString(string value, double x, double y)
		{
			Drawing.DrawText((float)x, (float)y, 0, value);
		}

		public void FillPath(Vector2[] points)
		{

		}

		public void FillRectangle(double x, double y, double width, double height)
		{
		}

		/// <summary>
		/// Identity mapping, consistent with Translate, Scale and Rotate doing nothing.
		/// </summary>
		public Vector2 GetAbsolute(double x, double y)
		{
			return new Vector2(x, y);
		}

		public string GetView()
		{
			return View;
		}

		public bool IsPrinter()
		{
			return false;
		}

		public SizeF MeasureString(string value)
		{
			// Always zero, so callers laying out text by its size get no spacing.
			return new SizeF(0, 0);
		}

		public void Restore()
		{
		}

		public void Rotate(double angle)
		{
		}

		public void Save()
		{
		}

		public void Scale(double scaleX, double scaleY)
		{
		}

		public void SetBackColor(Color4 color)
		{
		}

		public void SetColor(Color4 color, double size = 0)
		{
		}

		public void SetFont(string fontName, double size, Color4 color)
		{
		}

		public void SetPenSize(double size)
		{
		}

		public void SetPenStyle(PenStyle style)
		{
		}

		public void SetView(string view)
		{
			View = view;
		}

		public void Translate(double x, double y)
		{
		}
	}
}
