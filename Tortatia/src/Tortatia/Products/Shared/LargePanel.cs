/*
 * Splits a large panel into rectangular sub-panels and draws or renders them. GetSubPanels chooses
 * a layout from the width limit of 50 and the height limits of 96 and 146. The options are a
 * single piece, two rows, three columns with 12-wide edges, or those columns split into rows as
 * well. Results are ordered by X, then by Y. Every drawing method regenerates the list, and the
 * layout and side views keep only the top or left pieces.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Foundation.Canvas;
using Foundation.Drawing3D;

namespace Tortatia.Products.Shared
{
	public class LargePanel
	{
		/// <summary>
		/// Fixed width of the outer columns whenever the panel is wider than 50.
		/// </summary>
		protected const double MinimumPanelWidth = 12;
		/// <summary>
		/// Least height allowed for the top row in the two-row and four-piece layouts.
		/// </summary>
		protected const double MinimumPanelHeight = 12;

		public double Width { get; set; }
		public double Height { get; set; }
		public double Depth { get; set; }

		public IEnumerable<SubPanel> GetSubPanels()
		{
			var list = new List<SubPanel>();

			// Example cases: 40x90 gives one piece and 40x120 gives two rows. For 60x90 there are
			// three columns, 60x120 gives four pieces, and 60x160 gives six.
			if (Width <= 50 && Height <= 96)
			{
				Generate1SubPanels(list);
			}
			else if (Width <= 50)
			{
				if (Height > 96)
				{
					Generate2SubPanels(list);
				}
			}
			else if (Height <= 96)
			{
				Generate3SubPanels(list);
			}
			else if (Height > 96 && Height <= 146)
			{
				Generate4SubPanels(list);
			}
			else if (Height > 146)
			{
				Generate6SubPanels(list);
			}

			// Sorting makes the order column by column, whatever order the generators used.
			return list.OrderBy(panel => panel.X).ThenBy(panel => panel.Y);
		}

		private void Generate1SubPanels(List<SubPanel> subPanels)
		{
			subPanels.Add(new SubPanel
			{
				X = 0,
				Y = 0,
				Z = 0,
				Width = Width,
				Height = Height,
				Depth = Depth,
			});
		}

		private void Generate2SubPanels(List<SubPanel> subPanels)
		{
			// If the part above 96 would be shorter than 12, the split moves down so the top row
			// is exactly 12. Height 100 gives 88 and 12; height 120 gives 96 and 24.
			var small = Height - 96 < MinimumPanelHeight;
			var y = small ? Height - MinimumPanelHeight : 96;
			var h = small ? MinimumPanelHeight : Height - 96;

			subPanels.Add(new SubPanel
			{
				X = 0,
				Y = 0,
				Z = 0,
				Width = Width,
				Height = y,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = 0,
				Y = y,
				Z = 0,
				Width = Width,
				Height = h,
				Depth = Depth,
			});
		}

		private void Generate3SubPanels(List<SubPanel> subPanels)
		{
			// The middle column takes what the two 12-wide edges leave, so width 60 gives 12, 36
			// and 12.
			subPanels.Add(new SubPanel
			{
				X = 0,
				Y = 0,
				Z = 0,
				Width = MinimumPanelWidth,
				Height = Height,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = MinimumPanelWidth,
				Y = 0,
				Z = 0,
				Width = Width - MinimumPanelWidth * 2,
				Height = Height,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = Width - MinimumPanelWidth,
				Y = 0,
				Z = 0,
				Width = MinimumPanelWidth,
				Height = Height,
				Depth = Depth,
			});
		}

		private void Generate4SubPanels(List<SubPanel> subPanels)
		{
			// Same split rule as the two-row layout, applied under the three columns.
			var small = Height - 96 < MinimumPanelHeight;
			var y = small ? Height - MinimumPanelHeight : 96;
			var h = small ? MinimumPanelHeight : Height - 96;

			subPanels.Add(new SubPanel
			{
				X = 0,
				Y = 0,
				Z = 0,
				Width = MinimumPanelWidth,
				Height = y,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = MinimumPanelWidth,
				Y = 0,
				Z = 0,
				Width = Width - MinimumPanelWidth * 2,
				Height = y,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = Width - MinimumPanelWidth,
				Y = 0,
				Z = 0,
				Width = MinimumPanelWidth,
				Height = y,
				Depth = Depth,
			});

			// The top row stays a single full-width piece above the three columns.
			subPanels.Add(new SubPanel
			{
				X = 0,
				Y = y,
				Z = 0,
				Width = Width,
				Height = h,
				Depth = Depth,
			});
		}

		private void Generate6SubPanels(List<SubPanel> subPanels)
		{
			// This layout is reached only for heights above 146, so the top row here is always
			// over 50 tall and needs no minimum check.
			var y1 = 96;
			var y2 = Height - y1;

			subPanels.Add(new SubPanel
			{
				X = 0,
				Y = 0,
				Z = 0,
				Width = MinimumPanelWidth,
				Height = y1,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = MinimumPanelWidth,
				Y = 0,
				Z = 0,
				Width = Width - MinimumPanelWidth * 2,
				Height = y1,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = Width - MinimumPanelWidth,
				Y = 0,
				Z = 0,
				Width = MinimumPanelWidth,
				Height = y1,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = 0,
				Y = y1,
				Z = 0,
				Width = MinimumPanelWidth,
				Height = y2,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = MinimumPanelWidth,
				Y = y1,
				Z = 0,
				Width = Width - MinimumPanelWidth * 2,
				Height = y2,
				Depth = Depth,
			});

			subPanels.Add(new SubPanel
			{
				X = Width - MinimumPanelWidth,
				Y = y1,
				Z = 0,
				Width = MinimumPanelWidth,
				Height = y2,
				Depth = Depth,
			});
		}

		private IEnumerable<SubPanel> GetLeftSubPanels()
		{
			// Pieces starting at X 0 form the left edge, one per row.
			return GetSubPanels().Where(panel => panel.X == 0);
		}

		private IEnumerable<SubPanel> GetTopSubPanels()
		{
			// Top pieces are those whose upper edge equals the panel height; in a single-row
			// layout that is every piece.
			return GetSubPanels().Where(panel => panel.Y + panel.Height == Height);
		}

		public void DrawLayout(IGraphics2D drawer, float x, float y)
		{
			drawer.Save();
			drawer.Translate(x, y);

			drawer.SetColor(Color.Black, Color.White);

			foreach (var subPanel in GetTopSubPanels())
			{
				// The plan view uses X and Z with width and depth, so drawing only the top pieces
				// draws each column once.
				drawer.DrawRectangle(subPanel.X, subPanel.Z, subPanel.Width, subPanel.Depth);
			}

			drawer.Restore();
		}

		public virtual void DrawFront(IGraphics2D drawer)
		{
			drawer.Save();

			drawer.SetColor(Color.Black, Color.White);

			foreach (var subPanel in GetSubPanels())
			{
				drawer.DrawRectangle(subPanel.X, subPanel.Y, subPanel.Width, subPanel.Height);
			}

			drawer.Restore();
		}

		public void DrawSide(IGraphics2D drawer, float x, float y)
		{
			drawer.Save();
			drawer.Translate(x, y);

			drawer.SetColor(Color.Black, Color.White);

			foreach (var subPanel in GetLeftSubPanels())
			{
				// Each left piece is drawn at 0, with its depth as the drawn width.
				drawer.DrawRectangle(0, subPanel.Y, subPanel.Depth, subPanel.Height);
			}

			drawer.Restore();
		}

		public virtual void Render(IDrawer3D drawer)
		{
			foreach (var subPanel in GetSubPanels())
			{
				// Position and size are passed in X, Z, Y order, so the panel's Y and Height go to
				// the drawer's third axis.
				drawer.DrawCube(subPanel.X, subPanel.Z, subPanel.Y, subPanel.Width, subPanel.Depth, subPanel.Height);
			}
		}
	}

}
