/*
 * Drawer subclass that sends polygon and text nodes to an IGraphics2D: polygon vectors become 2D
 * points through CreatePoint, and text is drawn at its converted position.
 */
using DrawingNET;
using Foundation.Canvas;
using OpenTK;
using System.Drawing;
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public class Graphics2DDrawer : Drawer
	{
		private readonly IGraphics2D G;

		public Graphics2DDrawer(IGraphics2D g)
		{
			G = g;
		}

		public override void DrawPolygon(PolygonNode polygon)
		{
			GenericCollection<PointF> points = new GenericCollection<PointF>();
			foreach (Vector3 vector in polygon.Vectors)
			{
				points.Add(CreatePoint(vector));
			}
			G.DrawPolygon(points, polygon.ForeColor, polygon.BackColor);
		}

		public override void DrawText(TextNode text)
		{
			PointF p = CreatePoint(text.Position);

			G.Save();

			G.SetTextColor(text.Color);
			// Dividing by the line count gives a per-line height, so a measured height of 3 over 3
			// lines sets 1; Save and Restore keep the color and height from leaking.
			G.TextHeight = text.Measure.Height / text.GetNumLines();
			G.DrawText(p.X, p.Y, text.Text, false, TextAlign.START, TextAlign.BOTTOM);

			G.Restore();
		}
	}
}
