/*
 * Defines the fixed catalog of slat wall accessories, each with a product code, a text key, a
 * rotation, a row span, an optional incline, and providers for its STEP model and image. Given a
 * panel, a starting column and a slot index, it finds the spanned slots and a mount point. From
 * that point it derives front bounds, the 2D front drawing with its legend, the 3D rendering, and
 * the BOM line. Each accessory loads and prepares its model on the first access to Mounted, and
 * every later call reuses that result.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Foundation.Platform;
using Tortatia.MoDraw;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Tortatia.Products.Shared
{
	/// <summary>
	/// A product sold as a separate part number which hangs on the slat wall.
	/// </summary>
	public class SlatWallAccessory
	{
		public static readonly SlatWallAccessory Shelf = new SlatWallAccessory(
			"19.260.553.01",
			"MULTI-PURPOSE SHELF",
			90,
			TwoRows,
			() => MoDrawResources.SlatWallShelf,
			() => MoDrawResources.SlatWallShelfImage);

		public static readonly SlatWallAccessory ShelfWithHole = new SlatWallAccessory(
			"19.260.553.02",
			"MULTI-PURPOSE SHELF WITH HOLE",
			90,
			TwoRows,
			() => MoDrawResources.SlatWallShelfWithHole,
			() => MoDrawResources.SlatWallShelfWithHoleImage);

		public static readonly SlatWallAccessory DisplaySingle = new SlatWallAccessory(
			"19.260.556.01",
			"15 DEGREES INCLINED DISPLAY",
			90,
			OneRow,
			() => MoDrawResources.SlatWallDisplaySingle,
			() => MoDrawResources.SlatWallDisplaySingleImage,
			DisplayIncline);

		public static readonly SlatWallAccessory DisplayDouble = new SlatWallAccessory(
			"19.260.556.02",
			"15 DEGREES INCLINED DISPLAY 20\" X 12\"",
			90,
			TwoRows,
			() => MoDrawResources.SlatWallDisplayDouble,
			() => MoDrawResources.SlatWallDisplayDoubleImage,
			DisplayIncline);

		public static readonly SlatWallAccessory LabelHolder = new SlatWallAccessory(
			"19.260.557.01",
			"LABEL HOLDER",
			90,
			OneRow,
			() => MoDrawResources.SlatWallLabelHolder,
			() => MoDrawResources.SlatWallLabelHolderImage);

		public static readonly SlatWallAccessory LabelHolderQuarter = new SlatWallAccessory(
			"19.260.557.02",
			"LABEL HOLDER 1/4\"",
			90,
			OneRow,
			() => MoDrawResources.SlatWallLabelHolderQuarter,
			() => MoDrawResources.SlatWallLabelHolderQuarterImage);

		/// <summary>
		/// The order here is the order the picker lists them in.
		/// </summary>
		public static readonly IReadOnlyList<SlatWallAccessory> All = Array.AsReadOnly(new[]
		{
			Shelf,
			ShelfWithHole,
			DisplaySingle,
			DisplayDouble,
			LabelHolder,
			LabelHolderQuarter,
		});

		/// <summary>
		/// Returns null when no code matches.
		/// </summary>
		public static SlatWallAccessory Find(string product)
		{
			return All.FirstOrDefault(accessory => accessory.Product == product);
		}

		public string DisplayName => Globalization.GetText(PrivateDescription);

		public string GetDescription()
		{
			return Globalization.GetDocumentText(PrivateDescription);
		}

		/// <summary>
		/// Joins the product code and the description with CRLF so they appear on two lines.
		/// </summary>
		public string GetLegendText()
		{
			return Product + "\r\n" + GetDescription();
		}

		/// <summary>
		/// Takes the same slot index in each of RowSpan consecutive columns starting at row. The
		/// result is empty if the panel is null, the columns run past GetRowCount, or any spanned
		/// column lacks that index. For example, a two-row accessory on a single-face panel gives 0
		/// + 2 &gt; 1, which is empty.
		/// </summary>
		public IReadOnlyList<SubPanel> GetSlots(SlatPanel panel, int row, int index)
		{
			if (panel == null || row < 0 || row + RowSpan > panel.GetRowCount())
			{
				return Array.Empty<SubPanel>();
			}

			var slots = Enumerable.Range(row, RowSpan).Select(spanned => panel.GetSlot(spanned, index)).ToList();
			return slots.Contains(null) ? Array.Empty<SubPanel>() : slots;
		}

		/// <summary>
		/// The model's X and Z extents, offset by the mount point. Reading Mounted.Value first
		/// means the model is loaded even when the placement fails.
		/// </summary>
		public RectangleF GetFrontBounds(SlatPanel panel, int row, int index)
		{
			var mount = Mounted.Value;
			if (!GetMountPoint(panel, row, index, out var mountX, out var mountZ))
			{
				return RectangleF.Empty;
			}

			var model = mount.Model;
			return new RectangleF(
				(float) (mountX + model.Minimum.X),
				(float) (mountZ + model.Minimum.Z),
				(float) (model.Maximum.X - model.Minimum.X),
				(float) (model.Maximum.Z - model.Minimum.Z));
		}

		/// <summary>
		/// The model is projected in its own coordinates, and only the 2D drawer is shifted to the
		/// mount point. The legend is drawn after Restore because it uses absolute bounds.
		/// </summary>
		public void DrawFront(IGraphics2D drawer, SlatPanel panel, int row, int index)
		{
			var mount = Mounted.Value;
			if (mount.Model.IsEmpty || !GetMountPoint(panel, row, index, out var mountX, out var mountZ))
			{
				return;
			}

			var projection = new OrthoGraphics3D(drawer);
			projection.SetMaterial(Material3D.GetFromColor(Color.White, false, false));
			projection.SetEdgeColor(Color.Black);
			mount.Model.Render(projection);

			drawer.Save();
			drawer.Translate((float) mountX, (float) mountZ);
			projection.DrawFront();
			drawer.Restore();
			DrawLegend(drawer, panel, row, index);
		}

		private void DrawLegend(IGraphics2D drawer, SlatPanel panel, int row, int index)
		{
			var bounds = GetFrontBounds(panel, row, index);
			Foundation.Canvas.Parts.Instance.DrawCircleCommentLegend(
				drawer,
				bounds.X + bounds.Width / 2f,
				bounds.Y + bounds.Height / 2f,
				GetLegendText());
		}

		/// <summary>
		/// Non-inclined accessories are moved to -PanelClearance along Y, in front of the panel
		/// face, on the side where the slot cubes also extend.
		/// </summary>
		public void Render(IDrawer3D drawer, SlatPanel panel, int row, int index, Material3D material)
		{
			var mount = Mounted.Value;
			if (mount.Model.IsEmpty || !GetMountPoint(panel, row, index, out var mountX, out var mountZ))
			{
				return;
			}

			drawer.Save();
			drawer.SetMaterial(material);

			var clearance = GetClearance();
			drawer.Translate(mountX, -clearance, mountZ);
			mount.Model.Render(drawer);
			drawer.Restore();
		}

		private double GetClearance()
		{
			return Incline == 0 ? PanelClearance : 0;
		}

		public void CalculateBOM(Tortatia.MoMoney.BOM quote, string color)
		{
			quote.AddProduct(1, Product, "", color, MoMoney.Material.MaterialEnum.Normal);
		}

		/// <summary>
		/// X is halfway between the first slot's left edge and the last slot's right edge. For
		/// lefts 16.125 and 26.375 with width 5.5 this gives (16.125 + 31.875) / 2 = 24. Z is the
		/// first slot's vertical center shifted by OffsetZ, which puts the hook center on it.
		/// </summary>
		private bool GetMountPoint(SlatPanel panel, int row, int index, out double x, out double z)
		{
			var slots = GetSlots(panel, row, index);
			if (slots.Count == 0)
			{
				x = default;
				z = default;
				return false;
			}

			var first = slots[0];
			var last = slots[slots.Count - 1];
			x = (first.X + last.X + last.Width) / 2d;
			z = first.Y + first.Height / 2d + Mounted.Value.OffsetZ;
			return true;
		}

		/// <summary>
		/// Rotates the loaded STEP model about X with its pivot at Z 0. An inclined accessory is
		/// then tilted by -Incline about its top edge.
		/// </summary>
		private Mount CreateMount()
		{
			var source = Factory.LoadSTEP(new MemoryStream(Resource()));
			var model = new FrozenDrawable3D(new RotatedDrawable3D(source, Rotation, 0));
			if (Incline != 0)
			{
				model = new FrozenDrawable3D(new RotatedDrawable3D(model, -Incline, model.Maximum.Z));
			}
			return new Mount
			{
				Model = model,
				OffsetZ = -GetHookCenter(model),
			};
		}

		// A hook's hanging point is taken at the vertical center of its rack
		// contact region.
		private static double GetHookCenter(FrozenDrawable3D model)
		{
			var minZ = double.MaxValue;
			var maxZ = double.MinValue;
			foreach (var vertex in model.Vertices)
			{
				// Only vertices with Y above HookThreshold count. If none do, minZ stays above
				// maxZ and the whole model's vertical middle is used instead.
				if (vertex.Y <= HookThreshold)
				{
					continue;
				}

				minZ = Math.Min(minZ, vertex.Z);
				maxZ = Math.Max(maxZ, vertex.Z);
			}

			return minZ > maxZ ? (model.Minimum.Z + model.Maximum.Z) / 2 : (minZ + maxZ) / 2;
		}

		private class Mount
		{
			public FrozenDrawable3D Model;
			public double OffsetZ;
		}

		/// <summary>
		/// Rotates the source about an X-parallel axis at height PivotZ by translating, rotating
		/// and translating back. A null source draws nothing, but Save and Restore still pair up.
		/// </summary>
		private class RotatedDrawable3D : IDrawable3D
		{
			private readonly IDrawable3D Source;
			private readonly double Angle;
			private readonly double PivotZ;

			public RotatedDrawable3D(IDrawable3D source, double angle, double pivotZ)
			{
				Source = source;
				Angle = angle;
				PivotZ = pivotZ;
			}

			public void Render(IDrawer3D drawer)
			{
				drawer.Save();
				drawer.Translate(0, 0, PivotZ);
				drawer.Rotate(Angle, 1, 0, 0);
				drawer.Translate(0, 0, -PivotZ);
				Source?.Render(drawer);
				drawer.Restore();
			}
		}

		public System.Drawing.Bitmap Image => ImageResource();

		public int RowSpan { get; }

		public bool RequiresDoubleFace => RowSpan > OneRow;

		private const double HookThreshold = 0.05;
		private const double PanelClearance = 0.25;
		private const int TwoRows = 2;
		private const int OneRow = 1;
		private const double DisplayIncline = 15;

		private readonly string PrivateDescription;
		private readonly double Rotation;
		private readonly double Incline;
		private readonly Func<byte[]> Resource;
		private readonly Func<Bitmap> ImageResource;
		/// <summary>
		/// Lazy&lt;T&gt; built from a factory runs CreateMount at most once, even across threads.
		/// </summary>
		private readonly Lazy<Mount> Mounted;

		public string Product { get; }

		/// <summary>
		/// Private, so the six static instances are the only accessories that exist.
		/// </summary>
		private SlatWallAccessory(string product, string description, double rotation, int rowSpan, Func<byte[]> resource, Func<Bitmap> imageResource, double incline = 0)
		{
			Product = product;
			PrivateDescription = description;
			Rotation = rotation;
			Incline = incline;
			RowSpan = rowSpan;
			Resource = resource;
			ImageResource = imageResource;
			Mounted = new Lazy<Mount>(CreateMount);
		}
	}
}
