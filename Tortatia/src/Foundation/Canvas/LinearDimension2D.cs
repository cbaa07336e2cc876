/*
 * Draws a horizontal or vertical dimension between PtA and PtB: extension lines, a leader to a
 * text spot set by PtText relative to an anchor, the formatted absolute length, and arrows at both
 * ends. Draw returns without drawing if IsVisible is false, if Dimension2D.DoDraw is false, or if
 * the two points share the measured coordinate. GetDimension returns the same length that Draw
 * prints.
 */
using static Foundation.UnitSystem;
using System;

namespace Foundation.Canvas
{
	public class LinearDimension2D
	{
		public enum ELinearDimensionType
		{
			LINEAR_DIMENSION_HORZ,
			LINEAR_DIMENSION_VERT
		}

		public enum ELinearDimensionAnchorType
		{
			LINEAR_DIMENSION_ANCHOR_PTA,
			LINEAR_DIMENSION_ANCHOR_PTB,
			LINEAR_DIMENSION_ANCHOR_CENTER
		}

		/// <summary>
		/// Picks where the text leader starts: at PtA, at PtB, or halfway between them along the
		/// measured axis.
		/// </summary>
		public LinearDimension2D.ELinearDimensionAnchorType AnchorType;

		public LinearDimension2D.ELinearDimensionType DimType;

		/// <summary>
		/// Offset of the dimension line from PtA across the measured axis. It is added to PtA.Y for
		/// horizontal dimensions and to PtA.X for vertical ones, so the line stays level with PtA
		/// even when PtB is elsewhere.
		/// </summary>
		public float Distance;

		/// <summary>
		/// How far extension lines run past the dimension line; the constructor sets it to 1.
		/// </summary>
		public float ExtraLine;

		/// <summary>
		/// Used only by vertical dimensions, to extend the dimension line past PtA upward and past
		/// PtB downward.
		/// </summary>
		public float ExtraLine2;

		public bool IsVisible;

		public LinkedPoint PtA = new LinkedPoint();

		public LinkedPoint PtB = new LinkedPoint();

		/// <summary>
		/// Read as an offset from the chosen anchor, not as an absolute position.
		/// </summary>
		public LinkedPoint PtText = new LinkedPoint();

		public LinearDimension2D()
		{
			this.ExtraLine = 1f;
			this.IsVisible = true;
		}

		public void Draw(IGraphics2D G)
		{
			Arrow eDirection = new Arrow();
			if (!this.IsVisible)
			{
				return;
			}
			if (!Dimension2D.DoDraw)
			{
				return;
			}
			switch (this.DimType)
			{
				case LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_HORZ:
				{
					// Equal X values would give a zero length, so nothing is drawn, including the
					// arrows.
					if (this.PtB.X - this.PtA.X == 0f)
					{
						return;
					}
					// Both extension lines end at PtA.Y + Distance + ExtraLine, so PtB's extension
					// line reaches PtA's level whatever PtB.Y is.
					G.DrawLine(this.PtA.X, this.PtA.Y, this.PtA.X, this.PtA.Y + this.Distance + this.ExtraLine);
					G.DrawLine(this.PtB.X, this.PtB.Y, this.PtB.X, this.PtA.Y + this.Distance + this.ExtraLine);
					switch (this.AnchorType)
					{
						case LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_PTA:
						{
							// The leader runs from PtA on the dimension line to the text spot, and
							// the text sits at PtA shifted by PtText.
							G.DrawLine(this.PtA.X, this.PtA.Y + this.Distance, this.PtA.X + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y);
							G.DrawLine(this.PtA.X, this.PtA.Y + this.Distance + this.PtText.Y, this.PtA.X + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y);
							G.DrawText(this.PtA.X + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y, Measure.Format(Math.Abs(this.PtB.X - this.PtA.X)), true);
							break;
						}
						case LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_PTB:
						{
							// The leader runs along the dimension line from PtB by PtText.X, then
							// turns by PtText.Y to the text. A 3-unit tick is also drawn to the
							// left of PtA.
							G.DrawLine(this.PtB.X, this.PtA.Y + this.Distance, this.PtB.X + this.PtText.X, this.PtA.Y + this.Distance);
							G.DrawLine(this.PtB.X + this.PtText.X, this.PtA.Y + this.Distance, this.PtB.X + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y);
							G.DrawLine(this.PtA.X, this.PtA.Y + this.Distance, this.PtA.X - 3f, this.PtA.Y + this.Distance);
							G.DrawText(this.PtB.X + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y, Measure.Format(Math.Abs(this.PtB.X - this.PtA.X)), true);
							break;
						}
						case LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_CENTER:
						{
							G.DrawLine(this.PtA.X, this.PtA.Y, this.PtA.X, this.PtB.Y);
							// The midpoint is PtA.X + (PtB.X - PtA.X) / 2. For example, PtA.X 0
							// and PtB.X 40 give 20. The two segments run from the midpoint toward
							// each end, all shifted by PtText.
							G.DrawLine(this.PtA.X + (this.PtB.X - this.PtA.X) / 2f + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y, this.PtA.X + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y);
							G.DrawLine(this.PtA.X + (this.PtB.X - this.PtA.X) / 2f + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y, this.PtB.X + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y);
							G.DrawText(this.PtA.X + (this.PtB.X - this.PtA.X) / 2f + this.PtText.X, this.PtA.Y + this.Distance + this.PtText.Y, Measure.Format(Math.Abs(this.PtB.X - this.PtA.X)), true);
							break;
						}
					}
					// For spans of 10 units or less the arrow directions are swapped. A span of 8
					// draws Right at PtA and Left at PtB, while a span of 12 draws Left at PtA and
					// Right at PtB.
					if (Math.Abs(this.PtB.X - this.PtA.X) <= 10f)
					{
						eDirection.eDirection = Arrow.Direction.Right;
						eDirection.Draw(G, this.PtA.X, this.PtA.Y + this.Distance);
						eDirection.eDirection = Arrow.Direction.Left;
						eDirection.Draw(G, this.PtB.X, this.PtA.Y + this.Distance);
						return;
					}
					else
					{
						eDirection.eDirection = Arrow.Direction.Left;
						eDirection.Draw(G, this.PtA.X, this.PtA.Y + this.Distance);
						eDirection.eDirection = Arrow.Direction.Right;
						eDirection.Draw(G, this.PtB.X, this.PtA.Y + this.Distance);
						return;
					}
				}
				case LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_VERT:
				{
					// Equal Y values give a zero length, so nothing is drawn.
					if (this.PtB.Y - this.PtA.Y == 0f)
					{
						return;
					}
					// Both extension lines end at PtA.X + Distance + ExtraLine, so PtB's extension
					// line stops at the same X as PtA's.
					G.DrawLine(this.PtA.X, this.PtA.Y, this.PtA.X + this.Distance + this.ExtraLine, this.PtA.Y);
					G.DrawLine(this.PtB.X, this.PtB.Y, this.PtA.X + this.Distance + this.ExtraLine, this.PtB.Y);
					switch (this.AnchorType)
					{
						case LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_PTA:
						{
							// Adds a 2-unit tick below PtB on the dimension line, then a leader
							// from PtA to the text spot.
							G.DrawLine(this.PtB.X + this.Distance, this.PtB.Y, this.PtB.X + this.Distance, this.PtB.Y + 2f);
							G.DrawLine(this.PtA.X + this.Distance, this.PtA.Y, this.PtA.X + this.Distance, this.PtA.Y + this.PtText.Y);
							G.DrawLine(this.PtA.X + this.Distance, this.PtA.Y + this.PtText.Y, this.PtA.X + this.Distance + this.PtText.X, this.PtA.Y + this.PtText.Y);
							G.DrawText(this.PtA.X + this.Distance + this.PtText.X, this.PtA.Y + this.PtText.Y, Measure.Format(Math.Abs(this.PtB.Y - this.PtA.Y)), true);
							break;
						}
						case LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_PTB:
						{
							G.DrawLine(this.PtA.X + this.Distance, this.PtB.Y, this.PtA.X + this.Distance, this.PtB.Y + this.PtText.Y);
							G.DrawLine(this.PtA.X + this.Distance, this.PtB.Y + this.PtText.Y, this.PtA.X + this.Distance + this.PtText.X, this.PtB.Y + this.PtText.Y);
							G.DrawLine(this.PtA.X + this.Distance, this.PtA.Y, this.PtA.X + this.Distance, this.PtA.Y - 3f);
							G.DrawText(this.PtA.X + this.Distance + this.PtText.X, this.PtB.Y + this.PtText.Y, Measure.Format(Math.Abs(this.PtB.Y - this.PtA.Y)), true);
							break;
						}
						case LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_CENTER:
						{
							// The centre anchor draws the full dimension line first, then a leader
							// from the midpoint Y. For example, PtA.Y 10 and PtB.Y 50 give 30.
							G.DrawLine(this.PtA.X + this.Distance, this.PtA.Y, this.PtA.X + this.Distance, this.PtB.Y);
							G.DrawLine(this.PtA.X + this.Distance, this.PtA.Y + (this.PtB.Y - this.PtA.Y) / 2f, this.PtA.X + this.Distance, this.PtA.Y + (this.PtB.Y - this.PtA.Y) / 2f + this.PtText.Y);
							G.DrawLine(this.PtA.X + this.Distance, this.PtA.Y + (this.PtB.Y - this.PtA.Y) / 2f + this.PtText.Y, this.PtA.X + this.Distance + this.PtText.X, this.PtA.Y + (this.PtB.Y - this.PtA.Y) / 2f + this.PtText.Y);
							G.DrawText(this.PtA.X + this.Distance + this.PtText.X, this.PtA.Y + (this.PtB.Y - this.PtA.Y) / 2f + this.PtText.Y, Measure.Format(Math.Abs(this.PtB.Y - this.PtA.Y)), true);
							break;
						}
					}
					// Unlike the horizontal case, the arrows never swap: Up is always drawn at PtA
					// and Down at PtB, whatever the span.
					G.DrawLine(this.PtA.X + this.Distance, this.PtA.Y, this.PtA.X + this.Distance, this.PtA.Y - this.ExtraLine2);
					eDirection.eDirection = Arrow.Direction.Up;
					eDirection.Draw(G, this.PtA.X + this.Distance, this.PtA.Y);
					G.DrawLine(this.PtA.X + this.Distance, this.PtB.Y, this.PtA.X + this.Distance, this.PtB.Y + this.ExtraLine2);
					eDirection.eDirection = Arrow.Direction.Down;
					eDirection.Draw(G, this.PtA.X + this.Distance, this.PtB.Y);
					return;
				}
			}
		}

		/// <summary>
		/// Returns the absolute difference along the measured axis. For example, PtA.Y 50 and PtB.Y
		/// 20 give 30 for a vertical dimension. Any DimType outside the two cases returns 0.
		/// </summary>
		public float GetDimension()
		{
			switch (this.DimType)
			{
				case LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_HORZ:
				{
					return Math.Abs(this.PtB.X - this.PtA.X);
				}
				case LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_VERT:
				{
					return Math.Abs(this.PtB.Y - this.PtA.Y);
				}
			}
			return 0f;
		}
	}
}
