/*
 * Defines the GROWRAK agricultural shelving: it registers itself and its shelf types, offers size
 * and option choices, and turns a carriage into frame products. Frames are built from the
 * carriage's sections, one at each section boundary. The same frames drive the bill of materials,
 * the 2D plan, 3D rendering and the elevations. Shelves and the top shelf are drawn raised by the
 * upright foot height, and validation caps the number of levels per section by seismic zone and
 * racking height.
 */
using System.Collections.Generic;
using System.Linq;
using MoDraw;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoDraw.Main;
using Tortatia.Products.Agriculture4D.InfinityTrayComponents;
using Tortatia.Products.Shared;
using Utils.Core;
using Foundation.Canvas;
using static Foundation.UnitSystem;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Point = MoDraw.Point;

namespace Tortatia.Products.Agriculture4D
{
	public class Agriculture4DShelving : AbstractShelving
	{
		public const string Name = "Agriculture4D";
		public const string Title = "GROWRAK";

		/// <summary>
		/// Sets the default options for this shelving: a top shelf, panels, kick strip and levelers
		/// on, fixed on carriage, and welded frames, closing partitions, doors and textured panels
		/// off.
		/// </summary>
		public Agriculture4DShelving()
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
		
		public override string GetName()
		{
			return Name;
		}

		public override string Description()
		{
			return Title;
		}

		public override string GetImageLink()
		{
			return "Tortatia/Resources/Shelving/GreenRak.png";
		}

		/// <summary>
		/// Registers this shelving under Name and maps three shelf ids to their classes, so
		/// Shelf.NewShelf can build the channel beam, dry rak and bottom channel beam shelves from
		/// those ids.
		/// </summary>
		public static void Initialize()
		{
			RegisterShelving(Name, new Agriculture4DShelving());
			AbstractShelf.Register("AGRICULTURE4D.SHELF.CHANNELBEAM", typeof(AgricultureChannelBeamShelf));
			AbstractShelf.Register("AGRICULTURE4D.SHELF.DRYRAK", typeof(AgricultureDryRakShelf));
			AbstractShelf.Register(AgricultureBottomChannelBeamShelf.Id, typeof(AgricultureBottomChannelBeamShelf));
		}

		/// <summary>
		/// Yields the shelf choices lazily, in the order they are listed, each built from its id
		/// through Shelf.NewShelf.
		/// </summary>
		public override IEnumerable<Tortatia.Products.Shared.Shelf> GetAvailableShelfs()
		{
			yield return Shelf.NewShelf("AGRICULTURE4D.SHELF.CHANNELBEAM");
			yield return Shelf.NewShelf(AgricultureBottomChannelBeamShelf.Id);
			yield return Shelf.NewShelf("AGRICULTURE4D.SHELF.DRYRAK");
			yield return Shelf.NewShelf("AGRICULTURE4D.SHELF.INFINITYTRAY");
		}

		public override GenericCollection<float> GetAvailableWidths()
		{
			var enduserWidths = new GenericCollection<float> { 50.25f, 98.25f};
			var tortatiaWidths = new GenericCollection<float> { 50.25f, 62.25f, 74.25f, 86.25f, 98.25f};
		
			// Tortatia users get the full set of widths; everyone else gets only the smallest and
			// the largest.
			return MoClientAccess.IsTortatia() ? tortatiaWidths : enduserWidths;
		}

		public override GenericCollection<float> GetAvailableDepths()
		{
			return new GenericCollection<float> { 36, 42, 48 };
		}

		public override GenericCollection<float> GetAvailableHeights()
		{
			// Heights run from 24 to 240 in steps of 12.
			return new GenericCollection<float> { 24, 36, 48, 60, 72, 84, 96, 108, 120, 132, 144, 156, 168, 180, 192, 204, 216, 228, 240 };
		}

		public override float GetExtraFrontBack()
		{
			return 1;
		}

		//
		// BOM
		//

		public override void Calculate(BOM quote, Carriage carriage)
		{
			foreach (var product in this.CreateFrames(carriage))
			{
				product.Calculate(quote);
			}
		}

		//
		// Drawing 2D
		//

		public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
		{
			// Wraps the 2D graphics in an ExtensionDrawer bound to this system before handing it
			// to the frames; the x and y arguments are not used.
			var ed = new ExtensionDrawer(drawer, System);
			DrawFrames(ed, carriage);
		}

		void DrawFrames(IDrawer drawer, Carriage carriage)
		{
			foreach (var product in this.CreateFrames(carriage))
			{
				product.Draw(drawer);
			}
		}

		/// <summary>
		/// Yields the running start of each section and then the end of the last one, so frames sit
		/// on every section boundary. Example: sections of length 48 and 36 yield 0, 48 and 84.
		/// With no sections it yields a single 0.
		/// </summary>
		IEnumerable<double> GetFramePositions(Carriage carriage)
		{
			double y = 0;

			foreach (Section section in carriage.Sections)
			{   
				yield return y;
				y += section.Length;
			}
			
			yield return y;
		}

		/// <summary>
		/// Builds a fresh frame at each boundary position each time it is enumerated, set back 1
		/// from the boundary and sized to the carriage width, shelving height and shelving color.
		/// </summary>
		IEnumerable<Product> CreateFrames(Carriage carriage)
		{
			foreach (double start in GetFramePositions(carriage))
			{
				var height = carriage.ShelvingHeight.Value;

				// On a mobile system the first frame, at position 0, is at least 48 high. Example:
				// a 36 high carriage gets a 48 high first frame, while the other frames stay at
				// 36.
				if (start == 0 && carriage.System.IsMobileSystem())
				{
					height = global::System.Math.Max(48, height);
				}
				
				// The frame class follows the system's default shelf type: the infinity tray type
				// gets InfinityTrayFrame and every other type gets the standard Frame.
				if (System.DefaultOption.ShelfType == "AGRICULTURE4D.SHELF.INFINITYTRAY")
				{
					yield return new InfinityTrayFrame()
					{
						Location = new Point(0, start - 1, 0),
						Width = carriage.GetCarriageWidth(),
						Height = height,
						Color = carriage.GetShelvingColor()
					};
				}
				else
				{
					yield return new Frame()
					{
						Location = new Point(0, start - 1, 0),
						Width = carriage.GetCarriageWidth(),
						Height = height,
						Color = carriage.GetShelvingColor()
					};
				}
			}
		}

		//
		// Drawing 3D
		//

		public override void Render(IDrawer3D drawer, Carriage carriage)
		{
			// Frames are rendered first in carriage coordinates, then the section contents are
			// rendered section by section.
			foreach (var product in CreateFrames(carriage))
			{
				product.Render(drawer);
			}

			RenderSections(drawer, carriage);
		}

		/// <summary>
		/// The outer Save/Restore keeps the caller's transform. Each section is drawn inside its
		/// own Save/Restore, so translations do not pile up, and y alone carries the section's
		/// offset along the carriage.
		/// </summary>
		void RenderSections(IDrawer3D drawer, Carriage carriage)
		{
			float y = 0;

			drawer.Save();
			foreach (Section section in carriage.Sections)
			{
				drawer.Save();
				drawer.Translate(0, y, 0);
				Render(drawer, section);
				drawer.Restore();
				// Sections are stepped by Length, like the frame positions.
				y += (float)section.Length;
			}
			drawer.Restore();
		}

		/// <summary>
		/// The group shelves and the optional top shelf are each raised by the upright foot height
		/// inside their own Save/Restore pair, so the drawer ends in the state it started in.
		/// </summary>
		public override void Render(IDrawer3D drawer, Section section)
		{
			var shelving = Section.GetShelving(section);
			drawer.Save();
			drawer.Translate(0, 0, GetBaseOffset());
			foreach (var shelf in section.GetGroupShelf().GetAllShelfs())
			{
				shelf.Render(drawer, section);
			}
			drawer.Restore();

			if (Section.HasTop(section))
			{
				drawer.Save();
				drawer.Translate(0, 0, GetBaseOffset());
				shelving.GetTopShelf(section).Render(drawer, section);
				drawer.Restore();	
			}
		}

		//
		// Elevation
		//
		
		public override void DrawFront(IGraphics2D drawer, ElevationContext context)
		{
			DrawFront(drawer, context.Section);
		}

		/// <summary>
		/// Draws the section's shelves on both sides at the group base height plus each shelf's
		/// position, and the top shelf at its own position, all raised by the foot height.
		/// </summary>
		public void DrawFront(IGraphics2D drawer, Section section)
		{
			var groupShelf = section.GetGroupShelf();

			drawer.Save();
			drawer.Translate(0, GetBaseOffset());

			foreach (var shelf in groupShelf.GetShelfsSide(Shelf.ShelfSide.Both))
			{
				shelf.DrawFront(drawer, 0, groupShelf.BaseHeight + shelf.Position, section);
			}

			if (Section.HasTop(section))
			{
				var groupTopShelf = Section.GetShelving(section).GetTopShelf(section);
				groupTopShelf.DrawFront(drawer, 0, groupTopShelf.Position, section);
			}
			
			drawer.Restore();

			// The first frame is drawn after Restore, so it is not shifted by the foot height that
			// the shelves are.
			var product = CreateFrames(section.Carriage).FirstOrDefault();
			product.DrawFront(new ExtensionDrawer(drawer, section.GetSystem()));
		}

		/// <summary>
		/// Draws the side elevation of one section. Two dimension hooks are set on the group shelf,
		/// used by groupShelf.DrawSide and then cleared with ResetHooks so they do not affect later
		/// drawing.
		/// </summary>
		public override void DrawSide(IGraphics2D drawer, ElevationContext context)
		{
			Section section = context.Section;
			GroupShelf groupShelf = section.GetGroupShelf();
			var shelfs = groupShelf.GetRealShelfs();
			drawer.Save();
			drawer.Translate(0, GetBaseOffset());
			// Drops every bottom-to-shelf dimension from the side view.
			groupShelf.HookBottomToShelfDimension = (groupDimensions, dimension, shelf, x, y) =>
			{
				groupDimensions.Dimensions.Remove(dimension);
			};
			
			groupShelf.HookShelfTichnessDimension = (groupDimensions, dimension, shelf, x, y) =>
			{
				if (!shelfs.IsFirst(shelf))
					return;

				// he leaves place for the bottom shelf, too
				dimension.PtA.Y = y;
			};
			
			groupShelf.DrawSide(drawer, context);
			groupShelf.ResetHooks();
			if (Section.HasTop(context.Section))
			{
				var shelf = Section.GetShelving(section).GetTopShelf(section);
				shelf.DrawSide(drawer, 0, shelf.Position, context, false);
			}

			drawer.Restore();

			// CreateFrames is enumerated twice here, so product1 and product2 are separate new
			// objects. The second frame is moved to exactly one section length past the first,
			// placing a frame at each end of this section whatever its real position in the
			// carriage.
			var products = CreateFrames(section.Carriage);

			var product1 = products.FirstOrDefault();
			var product2 = products.Skip(1).FirstOrDefault();
			product2.Location.Y = product1.Location.Y + section.Length;

			drawer.Save();
			product1.DrawSide(new ExtensionDrawer(drawer, section.GetSystem()));
			product2.DrawSide(new ExtensionDrawer(drawer, section.GetSystem()));
			drawer.Restore();
		}

		public override string DefaultTopShelf()
		{
			return "AGRICULTURE4D.SHELF.CHANNELBEAM";
		}

		/// <summary>
		/// With a null section the shelf is only created; it is positioned and configured only when
		/// a section is given.
		/// </summary>
		public override Shelf GetTopShelf(Section section)
		{
			Shelf shelf = Shelf.NewShelf(DefaultTopShelf(), true);
			if (section != null)
			{
				// The top shelf sits 6 below the section's shelving height. Example: 96 places it
				// at 90.
				shelf.Position = section.ShelvingHeight.Value - 6;
				shelf.Configure(section);
				shelf.SetSystemDefaultOptions();
			}
			return shelf;
		}

		public override string GetCenterToCenter(float value)
		{
			return GetCenterToCenterText(value);
		}

		// BOM
		
		public override float GetSectionShelvingHeight(Section section)
		{
			// Adds the upright foot height to the section's shelving height, the same amount
			// GetBaseOffset lifts the shelves by when drawing.
			return UprightFoot.Height + section.ShelvingHeight.Value;
		}

		public override float GetBaseOffset()
		{
			return UprightFoot.Height;
		}

		//
		// Validation
		//
		
		public override void Validate(GenericSystem system)
		{
			// Checks every section in the system against the level limit for the system's seismic
			// zone and that section's shelving height, and reports each section that exceeds it.
			int seismicZone = system.SeismicZone.Value;
			foreach (Section section in system.GetAllSections())
			{
				GroupShelf shelfCount = section.GetGroupShelf();
				float shelvingHeight = section.GetShelvingHeight();
				int actualShelfCount = shelfCount.GetLevels();
				string title = shelfCount.GetTitle(section);
				int maxShelfCount = GetMaximumLevels(seismicZone, shelvingHeight);
		
				Validate(title, seismicZone, shelvingHeight, actualShelfCount, maxShelfCount);
			}
		}

		/// <summary>
		/// Adds an error message only when the shelf count is above the maximum; an equal count
		/// passes.
		/// </summary>
		static void Validate(string title, int seismicZone, float shelvingHeight, int shelfCount, int maxShelfCount)
		{
			if (shelfCount <= maxShelfCount)
				return;

			var shelvingHeightString = Foundation.UnitSystem.Current.MeasureSystem.Format(shelvingHeight);

			MessageManager.Instance.AddError($"{title} In seismic zone #{seismicZone}, for GROWRAK racking height {shelvingHeightString}, the maximum number of levels is {maxShelfCount} (currently {shelfCount})");
		}

		/// <summary>
		/// Zones 1 and below allow 4 levels. Higher zones allow 3, or 2 when the height is above
		/// 192. Example: zone 3 at 204 gives 2; zone 3 at exactly 192 gives 3.
		/// </summary>
		int GetMaximumLevels(int seismicZone, float shelvingHeight)
		{
			if (seismicZone <= 1)
			{
				return 4;
			}

			if (shelvingHeight > 192)
			{
				return 2;
			}

			return 3;
		}

		/// <summary>
		/// Keeps a tier count only if it is within the level limit, using the seismic zone of the
		/// open project rather than a system passed in.
		/// </summary>
		public override bool FilterTiers(int tiers, float shelvingHeight)
		{
			var project = MoDrawMain.Instance.Project;
			int seismicZone = project.SeismicZone.Value;
			var maxShelfCount = GetMaximumLevels(seismicZone, shelvingHeight);
			return tiers <= maxShelfCount;
		}
	}
}
