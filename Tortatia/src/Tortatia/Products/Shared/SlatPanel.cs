/*
 * Lays out hanging slots on a large panel and draws the panel, its slots and its mounted
 * accessories in a 2D front view, in top and side projections and in 3D. Slot positions are not
 * stored: they are recomputed on each call from the panel width and each sub-panel's height,
 * giving one column of slots at the panel center, or two columns when the panel is double-faced.
 * The "row" index used throughout picks one of these columns, and the slot index counts slots
 * within it by ascending Y. Accessory placements are resolved to definitions and front bounds, and
 * any that cannot be resolved or placed are skipped. While SlatWallEditor has an armed accessory
 * and the output is not a printer, the front view also shows column highlights and a preview at
 * PreviewAnchor.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Tortatia.Products.Shared
{
	public class SlatPanel : LargePanel
	{
		/// <summary>
		/// Slot dimensions in panel units. SlotDepth becomes the cube depth along Y in Render, and
		/// SlotMargin is the space kept free at the top and bottom of a sub-panel.
		/// </summary>
		private const double SlotWidth = 5.5;
		private const double SlotHeight = 0.5;
		private const double SlotSpacing = 3d;
		private const double SlotDepth = 0.5;
		private const double SlotMargin = 3d;
		/// <summary>
		/// Gap from the panel center to each column's inner edge. For Width 48 the column centers
		/// are 24 ∓ (2.75 + 2.375), that is 18.875 and 29.125, which leaves 4.75 between the two
		/// columns.
		/// </summary>
		private const double DoubleFaceGap = 2.375;
		/// <summary>
		/// Render starts each slot cube at Y = -SlotClearance and adds the same amount to its
		/// depth, so the slot's back face stays at SlotDepth while its front face sits just in
		/// front of the panel face.
		/// </summary>
		private const double SlotClearance = 0.01;

		/// <summary>
		/// The alpha value comes first, so the column and preview fills are translucent.
		/// </summary>
		private static readonly Color ColumnColor = Color.FromArgb(60, 0, 160, 255);
		private static readonly Color SlotColor = Color.FromArgb(220, 0, 150, 255);
		private static readonly Color PreviewSlotColor = Color.FromArgb(230, 255, 140, 0);
		private static readonly Color PreviewColor = Color.FromArgb(70, 255, 140, 0);

		public bool IsDoubleFace { get; set; }

		/// <summary>
		/// Null entries are allowed, because GetMountedAccessories skips them.
		/// </summary>
		public IEnumerable<SlatWallAccessoryPlacement> Accessories { get; set; } = Array.Empty<SlatWallAccessoryPlacement>();
		public Material3D AccessoryMaterial { get; set; }

		/// <summary>
		/// Each sub-panel's slots are concatenated in sub-panel order, then by column, then bottom
		/// to top.
		/// </summary>
		public IEnumerable<SubPanel> GetSlots()
		{
			return GetSubPanels().SelectMany(GetSlots);
		}

		/// <summary>
		/// Returns the same count as GetSlotCenters yields.
		/// </summary>
		public int GetRowCount()
		{
			return IsDoubleFace ? 2 : 1;
		}

		/// <summary>
		/// Matches slots from every sub-panel by their left edge, with a tolerance of 0.001,
		/// against this column's center. A column index out of range gives an empty sequence. All
		/// slots are rebuilt on each call.
		/// </summary>
		public IEnumerable<SubPanel> GetSlots(int row)
		{
			var rows = GetSlotCenters().ToList();
			if (row < 0 || row >= rows.Count)
			{
				return Array.Empty<SubPanel>();
			}

			var center = rows[row];
			var left = center - SlotWidth / 2d;
			return GetSlots()
				.Where(slot => Math.Abs(slot.X - left) < 0.001)
				.OrderBy(slot => slot.Y);
		}

		/// <summary>
		/// Returns null when the index is past the last slot. Skip treats a negative index as zero.
		/// </summary>
		public SubPanel GetSlot(int row, int index)
		{
			return GetSlots(row).Skip(index).FirstOrDefault();
		}

		/// <summary>
		/// Set from outside. DrawPreview reads its Row and Index.
		/// </summary>
		public SlatWallSlotRef PreviewAnchor { get; set; }

		/// <summary>
		/// Drawing order matters: column highlights go under the slots, and accessories and then
		/// the preview go on top. While placing, the slots are filled with SlotColor; otherwise
		/// they are filled white.
		/// </summary>
		public override void DrawFront(IGraphics2D drawer)
		{
			base.DrawFront(drawer);
			var placing = IsPlacing(drawer);

			if (placing)
			{
				DrawSlotColumns(drawer);
			}

			drawer.Save();
			drawer.SetColor(Color.Black, placing ? SlotColor : Color.White);
			foreach (var slot in GetSlots())
			{
				drawer.DrawRectangle(slot.X, slot.Y, slot.Width, slot.Height);
			}
			drawer.Restore();

			DrawFrontAccessories(drawer);

			if (placing)
			{
				DrawPreview(drawer);
			}
		}

		/// <summary>
		/// Each column rectangle is the span from the first slot to the last, padded by Margin on
		/// every side. For a first slot at Y 3.25 and a last slot at Y 27.25 with height 0.5, the
		/// height is 27.75 − 3.25 + 1.5 = 26. The first slot's X and Width stand for the whole
		/// column, since every slot in it shares them.
		/// </summary>
		private void DrawSlotColumns(IGraphics2D drawer)
		{
			const double Margin = 0.75;

			foreach (var row in Enumerable.Range(0, GetRowCount()))
			{
				var slots = GetSlots(row).ToList();
				if (slots.Count == 0)
				{
					continue;
				}

				var first = slots[0];
				var last = slots[slots.Count - 1];
				var x = (float) (first.X - Margin);
				var y = (float) (first.Y - Margin);
				var width = (float) (first.Width + Margin * 2);
				var height = (float) (last.Y + last.Height - first.Y + Margin * 2);
				drawer.DrawRectangle(x, y, width, height, Color.DeepSkyBlue, ColumnColor);
			}
		}

		/// <summary>
		/// Draws nothing without an anchor or an armed accessory, or when the accessory does not
		/// fit at the anchor. The slots are drawn over the bounds fill so that they stay visible.
		/// </summary>
		private void DrawPreview(IGraphics2D drawer)
		{
			var accessory = SlatWallEditor.Instance.Armed;
			if (PreviewAnchor == null || accessory == null)
			{
				return;
			}

			var slots = accessory.GetSlots(this, PreviewAnchor.Row, PreviewAnchor.Index).ToList();
			if (slots.Count == 0)
			{
				return;
			}

			var bounds = accessory.GetFrontBounds(this, PreviewAnchor.Row, PreviewAnchor.Index);
			drawer.DrawRectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height, Color.DarkOrange, PreviewColor);
			foreach (var slot in slots)
			{
				drawer.DrawRectangle(slot.X, slot.Y, slot.Width, slot.Height, Color.Black, PreviewSlotColor);
			}
		}

		/// <summary>
		/// Printed output never shows the placing aids. An accessory that spans more columns than
		/// the panel has also turns them off.
		/// </summary>
		private bool IsPlacing(IGraphics2D drawer)
		{
			var accessory = SlatWallEditor.Instance.Armed;
			return accessory != null && !drawer.IsPrinter && accessory.RowSpan <= GetRowCount();
		}

		private void DrawFrontAccessories(IGraphics2D drawer)
		{
			// The list is materialized because GetMountedAccessories is lazy and recomputes
			// bounds, and both passes and HasCollision need the same items.
			var mounted = GetMountedAccessories().ToList();

			foreach (var accessory in mounted)
			{
				accessory.Accessory.DrawFront(
					drawer,
					this,
					accessory.Placement.Row,
					accessory.Placement.Slot);

				if (SlatWallEditor.Instance.IsSelected(accessory.Placement))
				{
					DrawSelection(drawer, accessory.Bounds);
					if (!drawer.IsPrinter)
					{
						DrawSelectionHeight(drawer, accessory.Bounds);
					}
				}
			}

			// A second pass draws the collision marks above every accessory, not just above the
			// ones drawn before them.
			foreach (var accessory in mounted)
			{
				if (HasCollision(accessory, mounted))
				{
					DrawCollision(drawer, accessory.Bounds);
				}
			}
		}

		/// <summary>
		/// Bounds with Y below 0 count as a collision. Other accessories are told apart by
		/// placement reference, so two equal-valued placements still collide with each other.
		/// RectangleF.IntersectsWith uses strict comparisons, so edges that only touch do not
		/// collide.
		/// </summary>
		private static bool HasCollision(MountedAccessory accessory, List<MountedAccessory> mounted)
		{
			if (accessory.Bounds.Y < 0)
			{
				return true;
			}

			return mounted.Any(other => !ReferenceEquals(other.Placement, accessory.Placement)
				&& other.Bounds.IntersectsWith(accessory.Bounds));
		}

		private static void DrawCollision(IGraphics2D drawer, RectangleF bounds)
		{
			if (!Products.ShowErrors)
			{
				return;
			}

			var text = Globalization.GetDocumentText("COLLISION");
			drawer.Save();
			drawer.DrawRectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height, Color.Red, Color.Transparent);
			drawer.SetTextColor(Color.Red);
			drawer.DrawText(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f, text, false, TextAlign.Middle, TextAlign.Middle);
			drawer.SetTextColor(Color.Black);
			drawer.Restore();
		}

		private static void DrawSelection(IGraphics2D drawer, RectangleF bounds)
		{
			drawer.Save();
			drawer.DrawRectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height, Color.Empty, Color.FromArgb(100, 0, 0, 200));
			drawer.Restore();
		}

		/// <summary>
		/// A vertical dimension runs from Y 0 up to the accessory's top at its left edge, with the
		/// text placed at X = -4.
		/// </summary>
		private static void DrawSelectionHeight(IGraphics2D drawer, RectangleF bounds)
		{
			var height = bounds.Y + bounds.Height;
			var dim = new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
			dim.PtA.Create(bounds.X, 0);
			dim.PtB.Create(bounds.X, height);
			dim.PtText.Create(-4f, height / 2f);
			dim.Draw(drawer);
		}

		public void DrawTopAccessories(IGraphics2D drawer)
		{
			DrawProjectedAccessories(drawer, projection => projection.DrawTop());
		}

		public void DrawSideAccessories(IGraphics2D drawer)
		{
			DrawProjectedAccessories(drawer, projection => projection.DrawSide());
		}

		/// <summary>
		/// All accessories are rendered into one projection with a white material, ignoring
		/// placement colors. The callback then selects the top or side view.
		/// </summary>
		private void DrawProjectedAccessories(IGraphics2D drawer, Action<OrthoGraphics3D> project)
		{
			var projection = new OrthoGraphics3D(drawer);
			projection.SetEdgeColor(Color.Black);
			foreach (var accessory in GetMountedAccessories())
			{
				accessory.Accessory.Render(
					projection,
					this,
					accessory.Placement.Row,
					accessory.Placement.Slot,
					Material3D.GetFromColor(Color.White, false, false));
			}

			project(projection);
		}

		private void RenderAccessories(IDrawer3D drawer)
		{
			foreach (var accessory in GetMountedAccessories())
			{
				accessory.Accessory.Render(
					drawer,
					this,
					accessory.Placement.Row,
					accessory.Placement.Slot,
					GetAccessoryMaterial(accessory.Placement));
			}
		}

		/// <summary>
		/// A non-empty placement color overrides the panel's AccessoryMaterial.
		/// </summary>
		private Material3D GetAccessoryMaterial(SlatWallAccessoryPlacement placement)
		{
			return string.IsNullOrEmpty(placement.Color) ? AccessoryMaterial : ColorChart.GetMaterial(placement.Color);
		}

		/// <summary>
		/// Skips null placements, unknown product codes, and placements whose bounds are empty,
		/// which GetFrontBounds returns when the accessory does not fit.
		/// </summary>
		private IEnumerable<MountedAccessory> GetMountedAccessories()
		{
			foreach (var placement in Accessories)
			{
				var accessory = placement?.GetAccessory();
				if (accessory == null)
				{
					continue;
				}

				var bounds = accessory.GetFrontBounds(this, placement.Row, placement.Slot);
				if (bounds.IsEmpty)
				{
					continue;
				}

				yield return new MountedAccessory
				{
					Placement = placement,
					Accessory = accessory,
					Bounds = bounds,
				};
			}
		}

		private class MountedAccessory
		{
			public SlatWallAccessoryPlacement Placement;
			public SlatWallAccessory Accessory;
			public RectangleF Bounds;
		}


		/// <summary>
		/// DrawCube takes X, Y and Z then width, depth and height, so the slot's Y maps to Z and
		/// SlotDepth runs along Y.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			base.Render(drawer);

			drawer.Save();
			drawer.SetMaterial(MoDrawMaterials.MetalBlack);
			foreach (var slot in GetSlots())
			{
				drawer.DrawCube(slot.X, -SlotClearance, slot.Y, slot.Width, SlotDepth + SlotClearance, slot.Height);
			}
			drawer.Restore();

			RenderAccessories(drawer);
		}

		/// <summary>
		/// A column is dropped for this sub-panel unless the whole slot width fits inside it
		/// horizontally. The bottoms are computed once and reused for every column.
		/// </summary>
		private IEnumerable<SubPanel> GetSlots(SubPanel subPanel)
		{
			var bottoms = GetSlotBottoms(subPanel).ToList();
			foreach (var center in GetSlotCenters())
			{
				var x = center - SlotWidth / 2d;
				if (x < subPanel.X || x + SlotWidth > subPanel.X + subPanel.Width)
				{
					continue;
				}

				foreach (var bottom in bottoms)
				{
					yield return new SubPanel(x, bottom, 0, SlotWidth, SlotHeight, SlotDepth);
				}
			}
		}

		/// <summary>
		/// Centers the stack vertically. For height 30 the count is 8 and the span is 7 × 3 + 0.5 =
		/// 21.5, so the first bottom is Y + (30 − 21.5) / 2 = Y + 4.25.
		/// </summary>
		private static IEnumerable<double> GetSlotBottoms(SubPanel subPanel)
		{
			var count = GetSlotCount(subPanel.Height);
			var span = (count - 1) * SlotSpacing + SlotHeight;
			var firstY = subPanel.Y + (subPanel.Height - span) / 2d;
			return Enumerable.Range(0, count).Select(index => firstY + index * SlotSpacing);
		}

		private IEnumerable<double> GetSlotCenters()
		{
			if (IsDoubleFace)
			{
				var offset = SlotWidth / 2d + DoubleFaceGap;
				yield return Width / 2d - offset;
				yield return Width / 2d + offset;
				yield break;
			}

			yield return Width / 2d;
		}

		/// <summary>
		/// With the margins and one slot removed, one slot fits plus one more for each full
		/// SlotSpacing. For height 30: 30 − 6 − 0.5 = 23.5, floor(23.5 / 3) + 1 = 8. Heights below
		/// 6.5 give 0.
		/// </summary>
		private static int GetSlotCount(double height)
		{
			var available = height - SlotMargin * 2 - SlotHeight;
			if (available < 0)
			{
				return 0;
			}

			return (int) Math.Floor(available / SlotSpacing) + 1;
		}
	}
}
