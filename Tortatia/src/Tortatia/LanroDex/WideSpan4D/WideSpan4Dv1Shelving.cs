/*
 * Defines the old 4D wide-span shelving system and registers it under NAME together with its two
 * shelf types. It lists the depths, heights and widths offered to each client type, adds one BOM
 * line per frame from FrameService, and draws sections in 2D and 3D. Both the 2D and 3D drawing
 * combine the section's shelves, an optional top shelf and a Frame built from the section.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoSystems.WideSpan4D.Shelves;
using Tortatia.Products.Shared;
using Utils.Core;
using Frame = Tortatia.MoSystems.WideSpan4D.Parts.Frame;

namespace Tortatia.MoSystems.WideSpan4D
{
	public class WideSpan4Dv1Shelving : AbstractShelving
	{
		public const string NAME = "4DWideSpanOld";
		public const string TITLE = "*** Old 4D Widespan";

		public WideSpan4Dv1Shelving()
		{
			SetOption("TopShelf", true);
			SetOption("WeldedFrames", false);
			SetOption("Panels", true);
			SetOption("ClosingPartitions", false);
			SetOption("Doors", false);
			SetOption("KickStrip", true);
			SetOption("Levelers", true);
			SetOption("TexturedPanels", false);
			SetOption("FixedOnCarriage", true);
		}

		public static void Initialize()
		{
			// The 1500 key is the same string as Shelf1500.CNAME, which GetAvailableShelfs also
			// uses to create shelves.
			RegisterShelving(NAME, new WideSpan4Dv1Shelving());
			AbstractShelf.Register("WideSpan4D500_Old", typeof(Shelf500));
			AbstractShelf.Register("WideSpan4D1500_Old", typeof(Shelf1500));
		}

		public override void Calculate(BOM bom, Carriage carriage)
		{
			// One Frame is reused, and each frame from FrameService overwrites its Depth and
			// Height before adding its own BOM line. Width and SecCount play no part in the
			// product code.
			var baseframe = new Frame();
			var frames = FrameService.Build(carriage);

			foreach (var frameSection in frames)
			{
				foreach (var frame in frameSection.Frames)
				{
					baseframe.Depth = frame.Depth;
					baseframe.Height = frame.Height;
					baseframe.Calculate(bom);
				}
			}
		}

		public static ShelfSupportOption DefaultShelfSupportOption()
		{
			return new ShelfSupportOption("4D Wide Span", ShelfSupport.SupportType.HOOKED, true, false, 0, 2F, "Tortatia/Resources/ShelfSupport/4DWideSpan.png");
		}

		public override string Description()
		{
			return TITLE;
		}

		public override void DrawFrame(IGraphics2D G, Carriage carriage, float x, float y)
		{
			DrawFrame(G, carriage, x, y, 2);
		}

		public static void DrawFront(IGraphics2D G, Section Section)
		{
			var Group = Section.GetGroupShelf();

			foreach (var shelf in Group.GetShelfsSide(Shelf.ShelfSide.Both))
			{
				// Shelves are placed at the group's BaseHeight plus their own Position. The top
				// shelf is then set so its top edge meets ShelvingHeight, and the frame is drawn
				// last over both.
				shelf.DrawFront(G, 0, Group.BaseHeight + shelf.Position, Section, Shelf.ShelfSide.Left);
			}

			if (Section.HasTop(Section))
			{
				var Last = Section.GetShelving(Section).GetTopShelf(Section);
				Last.DrawFront(G, 0, Section.ShelvingHeight.Value - Last.Thickness, Section, Shelf.ShelfSide.Left);
			}

			var frame = new Frame(Section);
			frame.GetI<IDrawable>().DrawFront(G);
		}

		public override void DrawFront(IGraphics2D G, ElevationContext context)
		{
			DrawFront(G, context.Section);
		}

		public override void DrawSide(IGraphics2D G, ElevationContext context)
		{
			context.Section.GetGroupShelf().DrawSide(G, context, 0, 0);

			if (Section.HasTop(context.Section))
			{
				var topShelf = Section.GetShelving(context.Section).GetTopShelf(context.Section);
				topShelf.DrawSide(G, 0, context.Section.ShelvingHeight.Value - topShelf.Thickness, context, false);
			}

			var frame = new Frame(context.Section);
			frame.GetI<IDrawable>().DrawSide(G);
		}

		public override GenericCollection<float> GetAvailableDepths()
		{
			var floats = new GenericCollection<float>();

			if (MoClientAccess.IsInsideSalesManager())
			{
				foreach (float floating in GenericService.GetFloats(18f, 60f, 6f))
				{
					floats.Add(floating);
				}
			}
			else
			{
				floats.Add(24f);
				floats.Add(30f);
				floats.Add(36f);
				floats.Add(42f);
				floats.Add(48f);
			}

			return floats;
		}

		public override GenericCollection<float> GetAvailableHeights()
		{
			var floats = new GenericCollection<float>();

			if (MoClientAccess.IsTortatia())
			{
				// Tortatia users get every whole height from 60 to 160, which is 101 values.
				for (float height = 60; height <= 160; height++)
				{
					floats.Add(height);
				}
			}
			else
			{
				floats.Add(60);
				floats.Add(72);
				floats.Add(84);
				floats.Add(96);
				floats.Add(108);
				floats.Add(120);
			}

			return floats;
		}

		public override IEnumerable<Shelf> GetAvailableShelfs()
		{
			yield return Shelf.NewShelf("WideSpan4D1500_Old");
		}

		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			var supportOptions = new GenericCollection<ShelfSupportOption>();

			supportOptions.Add(DefaultShelfSupportOption());

			return supportOptions;
		}

		public override GenericCollection<float> GetAvailableWidths()
		{
			var widths = new GenericCollection<float>();

			if (MoClientAccess.IsInsideSalesManager())
			{
				// Inside sales reaches 146 wide; the other Tortatia list stops at 120 and other
				// clients get five fixed widths 12 in apart.
				foreach (float width in GenericService.GetFloats(50, 146, 6f))
				{
					widths.Add(width);
				}
			}
			else if (MoClientAccess.IsTortatia())
			{
				foreach (float width in GenericService.GetFloats(50, 120, 6f))
				{
					widths.Add(width);
				}
			}
			else
			{
				widths.Add(50);
				widths.Add(62);
				widths.Add(74);
				widths.Add(86);
				widths.Add(98);
			}

			return widths;
		}

		public override float GetExtraFrontBack()
		{
			return 1;
		}

		public override string GetImageLink()
		{
			return "Tortatia/Resources/Shelving/4DWideSpan.png";
		}

		public override float GetInteriorSectionWidth(float width)
		{
			// The interior width is the center-to-center width minus 2.
			var parting = GetCCSectionWidth(width) - 2;
			return parting;
		}

		public override string GetName()
		{
			return NAME;
		}

		public override Shelf GetTopShelf(Section section)
		{
			// The top shelf type comes from the system's default option.
			return GetTopShelf(section, section.GetSystem().DefaultOption.ShelfType);
		}

		public override float GetTopShelfThickness(Section section)
		{
			return GetTopShelf(section).Thickness;
		}

		public override void Render(IDrawer3D g3D, Carriage carriage)
		{
			float height = 0;

			foreach (var section in carriage.Sections)
			{
				g3D.Save();
				// Sections are stacked along y, each offset by the sum of the heights before it,
				// and Save/Restore resets the offset for every section.
				g3D.Translate(0, height, 0);
				Render(g3D, section);
				g3D.Restore();

				height += section.Height;
			}
		}

		public override void Render(IDrawer3D g3D, Section section)
		{
			var frame = new Frame(section);
			frame.GetI<IRenderer>().Render(g3D);

			g3D.Save();
			g3D.Translate(0, section.Height, 0);
			frame.GetI<IRenderer>().Render(g3D);
			g3D.Restore();

			foreach (var shelf in section.GetGroupShelf().GetAllShelfs())
				shelf.Render(g3D, section);

			if (Section.HasTop(section))
			{
				g3D.Save();
				Section.GetShelving(section).GetTopShelf(section).Render(g3D, section);
				g3D.Restore();
			}
		}
	}
}
