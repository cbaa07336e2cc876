/*
 * Parts.Instance draws circled legend callouts. Each call builds a temporary Comment2D at the
 * given spot and registers the text with Legend.Instance, whose return value becomes the displayed
 * text. Drawing happens only when CanvasOptions.Main.ShowComments is set, but the legend item is
 * added either way.
 */
using Foundation;
using Foundation.Canvas;
using System.Drawing;

namespace Foundation.Canvas
{
	public class Parts
	{
		public static readonly Parts Instance = new Parts();

		public void DrawCircleCommentLegend(IGraphics2D G, float X, float Y, string Text)
		{
			this.DrawCircleCommentLegend(G, X, Y, Text, false, false, false, false);
		}

		public void DrawCircleCommentLegend(IGraphics2D G, float X, float Y, string Text, bool HasComment)
		{
			this.DrawCircleCommentLegend(G, X, Y, Text, HasComment, false, false, false);
		}

		/// <summary>
		/// If OptionalComment is set and the text is already in the legend, nothing is added or
		/// drawn. Otherwise the point moves by 0.6 times the height of "W" plus 0.25. A height of
		/// 10 gives 6.25, along X when IsHorz is set, or else along Y with IsRight subtracting.
		/// </summary>
		public void DrawCircleCommentLegend(IGraphics2D G, float X, float Y, string Text, bool OptionalComment, bool IsHorz, bool IsRight, bool HasArrows)
		{
			Comment2D Comment2D = new Comment2D();
			SizeF TextSize = G.GetTextSize("W");

			if (OptionalComment && Legend.Instance.IsExist(Text))
			{
				return;
			}

			if (IsHorz)
			{
				if (IsRight)
				{
					X += TextSize.Height * 0.6f;
					X += 0.25f;
				}
				else
				{
					X -= TextSize.Height * 0.6f;
					X -= 0.25f;
				}
			}
			else
			{
				if (IsRight)
				{
					Y -= TextSize.Height * 0.6f;
					Y -= 0.25f;
				}
				else
				{
					Y += TextSize.Height * 0.6f;
					Y += 0.25f;
				}
			}

			Comment2D.Arrow.eDirection = Arrow.Direction.Down;
			Comment2D.Arrow.IsVisible = false;
			Comment2D.IsCircled = true;
			// PtA, PtB and PtText all start at one point, and the arrow is hidden, so only the
			// circled text shows.
			Comment2D.PtA.Create(X, Y);
			Comment2D.PtB.Create(X, Y);
			Comment2D.PtText.Create(X, Y);
			Comment2D.Text = Legend.Instance.AddItem(Text, true);

			if (CanvasOptions.Main.ShowComments)
			{
				if (HasArrows)
				{
					Arrow Arrow = new Arrow();

					G.DrawLine(X - (TextSize.Width * 1.2f), Y, X + (TextSize.Width * 1.2f), Y);
					Arrow.eDirection = Arrow.Direction.Right;
					Arrow.Draw(G, X + (TextSize.Width * 1.2f), Y, 180);
					Arrow.eDirection = Arrow.Direction.Left;
					Arrow.Draw(G, X - (TextSize.Width * 1.2f), Y, 0);
				}

				Comment2D.Draw(G);
			}
		}

		/// <summary>
		/// The arrow tip sits at (X, Y), the bend at (X, Y + OffsetY), and the text at (X +
		/// OffsetX, Y + OffsetY). Unlike the circle overload, this one always adds the legend item.
		/// </summary>
		public void DrawCommentLegend(IGraphics2D G, float X, float Y, float OffsetX, float OffsetY, string Text, Arrow.Direction eDirection)
		{
			Comment2D Comment2D = new Comment2D();
			Comment2D.Arrow.eDirection = eDirection;
			Comment2D.IsCircled = true;
			Comment2D.PtA.Create(X, Y);
			Comment2D.PtB.Create(X, Y + OffsetY);
			Comment2D.PtText.Create(X + OffsetX, Y + OffsetY);
			Comment2D.Text = Legend.Instance.AddItem(Text, true);

			if (CanvasOptions.Main.ShowComments)
			{
				Comment2D.Draw(G);
			}
		}
	}
}
