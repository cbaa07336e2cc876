/*
 * Models a mobile shelving layout of one fixed carriage and one or two mobile carriages, and turns
 * it into a bill of materials, 2D plan and elevation drawings, and a 3D render. Initialize
 * rebuilds the rows through SmartGlideBuilder, runs Configure to set per-carriage options and the
 * Floor section list, sizes the zone, then validates. Calculate reruns that pipeline before it
 * adds floor, arm, shelving and lock products to the BOM. Nearly every step branches on
 * SmartGlideShelving(), which is read from GeneralOption.Shelving, and on the SmartGlideRails
 * field, so both must be set before Initialize or Calculate runs. Row 0's first carriage is the
 * fixed carriage, and rows 1 and 2 hold the mobile ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using Tortatia.MoSystems.SmartShelf;
using Tortatia.Products.Shared;
using Tortatia.Utilities;
using Utils.Core;

namespace Tortatia.MoSystems.SmartGlide
{
	/// <summary>
	/// Adds SmartGlide-specific sizing, BOM rules and drawing to GenericSystem, and implements
	/// ICustomDrawFrame so that mobile SmartShelf frames are drawn per section.
	/// </summary>
	public class SmartGlideSystem : GenericSystem, ICustomDrawFrame
	{
		/// <summary>
		/// Shelving style, derived from GeneralOption.Shelving by SmartGlideShelving() and never
		/// stored in a field of this class.
		/// </summary>
		public enum SmartGlideShelvingEnum
		{
			CabinetStyle,
			SmartShelf
		}

		public enum SmartGlideDoorsEnum
		{
			None,
			Front,
			All,
			Custom
		}

		/// <summary>
		/// Base the mobile carriages run on; it chooses between the plywood floor products and the
		/// floor-mounted rail products in CalculateFloors and RenderMobileFloor.
		/// </summary>
		public enum SmartGlideRailsEnum
		{
			PlywoodFloor,
			FloorMountedRail
		}

		public const string Name = "SmartGlide";

		public const float BumperWidth = 0.5f;

		/// <summary>
		/// Added to every carriage's Width in ConfigureCarriages.
		/// </summary>
		public const float AddedWidthToCarriages = 0.1875f;

		/// <summary>
		/// Only the Custom value matters in this class: it is what makes CanCustomizeSectionDoors
		/// return true.
		/// </summary>
		public SmartGlideDoorsEnum Doors;

		/// <summary>
		/// Ordered floor panel lengths, rebuilt by BuildCabinetStyleFloor or BuildSmartShelfFloor
		/// from the fixed carriage's sections; GetLengthRails sums it and RenderMobileStandardFloor
		/// draws one panel per entry.
		/// </summary>
		public SmartGlideSections Floor = new SmartGlideSections();

		public bool FixedBackPanel;

		public bool FixedLateralPanel;

		public bool LockKey;

		/// <summary>
		/// When false, RenderFloor draws a floor for the first mobile carriage only.
		/// </summary>
		public bool MobileB;

		public bool MobileBackPanel;

		public bool MobileLateralPanel;

		public SmartGlideSystem.SmartGlideRailsEnum SmartGlideRails;

		/// <summary>
		/// These three section groups supply the Depth values that the 3D floor and rear-carriage
		/// supports are placed with.
		/// </summary>
		public SmartGlideSections SectionsFixed = new SmartGlideSections();

		public SmartGlideSections SectionsMobileA = new SmartGlideSections();

		public SmartGlideSections SectionsMobileB = new SmartGlideSections();

		public bool CustomFloor = true;

		/// <summary>
		/// The 100 x 100 size is only a starting value; InitializeZone replaces Width and Height
		/// from the carriages.
		/// </summary>
		public SmartGlideSystem()
		{
			base.AvailableShelvings = SmartGlideSystemCommand.GetAvailableShelvings;
			base.ManagerRows = new SmartGlideSystemCarriages(this);
			base.Width = 100f;
			base.Height = 100f;
		}

		/// <summary>
		/// Adds one anti-tip product per section of the given carriage; the code's last segment is
		/// the section height, first rounded with GenericService.Fix and then written in eighths by
		/// Format8th.
		/// </summary>
		public void AddSmartGlideSmartSpaceAntiTip(BOM quote, Carriage carriage)
		{
			foreach (Section section in carriage.Sections)
			{
				string heightCode = Tortatia.MoMoney.Products.Measure.Format8th(GenericService.Fix(section.Height));
				string code = "66.722.303." + heightCode;
				quote.AddProduct(1, code, SmartGlideSystem.Name);
			}
		}

		/// <summary>
		/// Adds two products per entry in the given section list, each coded from the depth
		/// argument, so three entries give six items.
		/// </summary>
		public void AddSmartGlideSmartSpaceBrasGuideMobile2(BOM quote, SmartGlideSections smartGlideSections, float depth)
		{
			foreach (float floorSection in smartGlideSections.Sections)
			{
				quote.AddProduct(2, BOM.Format("66.722.302.{0:#}", new object[]
				{
					depth
				}));
			}
		}

		/// <summary>
		/// Build floor array for SmartGlideSystemType.CabinetStyle.
		/// </summary>
		public void BuildCabinetStyleFloor()
		{
			// With no fixed carriage the Floor list is left as it was, not cleared.
			if (this.FixedCarriage() == null)
			{
				return;
			}
			GenericCollection<Section> sections = this.FixedCarriage().Sections;
			this.Floor.Sections.Clear();
			foreach (Section item in sections)
			{
				this.Floor.Sections.Add(item.Height);
			}
			// Sections may be empty, in which case the list stays empty and indexing [0] below
			// would throw.
			if (!this.Floor.Sections.Any<float>())
			{
				return;
			}
			// Only the first floor panel grows: fixed heights [36, 36] become floor [38, 36].
			this.Floor.Sections[0] = this.Floor.Sections[0] + 2f;
		}

		/// <summary>
		/// Build floor array for SmartGlideSystemType.SmartShelf.
		/// </summary>
		public void BuildSmartShelfFloor()
		{
			// Unlike the cabinet-style version, this one uses section Length, and it throws from
			// First() when the fixed carriage has no sections.
			if (this.FixedCarriage() == null)
			{
				return;
			}
			List<float> lengths = (from x in this.FixedCarriage().Sections
			select x.Length).ToList<float>();
			float firstLength = lengths.First<float>();
			// Skip(1).Take(Count - 2) leaves the interior lengths. With one section, Take(-1)
			// yields nothing and first and last are the same section, so two floor entries are
			// produced.
			List<float> middleLengths = lengths.Skip(1).Take(lengths.Count - 2).ToList<float>();
			float lastLength = lengths.Last<float>();
			this.Floor.Sections.Clear();
			// The first panel is 3 shorter and the last 3 longer, so the total is kept: lengths
			// [36, 48, 36] give [33, 48, 39].
			this.Floor.Sections.Add(firstLength - 3f);
			foreach (float length in middleLengths)
			{
				this.Floor.Sections.Add(length);
			}
			this.Floor.Sections.Add(lastLength + 3f);
		}

		/// <summary>
		/// Calculate builds the whole BOM from a freshly rebuilt layout; Initialize runs Configure
		/// and Validate, so any manual edits to carriage options are overwritten first.
		/// </summary>
		public override void Calculate(BOM quote)
		{
			this.ConfigureOneMeter();
			this.Initialize();
			this.InitializeDifferentKeysCount();
			quote.SetSystemName(base.GetName());
			// Floor products are tagged with the carriage color; the push must be matched by the
			// pop right after so that later products return to the previous default color.
			quote.PushDefaultColor(base.GetCarriageColor());
			this.CalculateFloors(quote);
			quote.PopDefaultColor();
			this.CalculateArmAndGuides(quote);
			// SmartGlideShelving() returns only CabinetStyle or SmartShelf, so exactly one of the
			// two shelving calculations runs.
			SmartGlideSystem.SmartGlideShelvingEnum smartGlideSystemShelving = this.SmartGlideShelving();
			if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle)
			{
				if (smartGlideSystemShelving == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
				{
					this.CalculateSmartShelf(quote);
				}
			}
			else
			{
				this.CalculateCabinetStyle(quote);
			}
			this.AddLocks(quote);
		}

		private void CalculateArmAndGuides(BOM quote)
		{
			// One item per fixed section, coded by that section's Length.
			foreach (float length in (from x in this.FixedCarriage().Sections
			select x.Length).ToList<float>())
			{
				quote.AddProduct(1, BOM.Format("SSPL.412.{0:8TH}", new object[]
				{
					length
				}));
			}
			// The guide items below are added only when a rear mobile carriage exists;
			// MobileCarriage(0) is dereferenced without a null check.
			if (this.MobileCarriage(1) == null)
			{
				return;
			}
			float frontMobileDepth = this.MobileCarriage(0).ShelfDepth.Value;
			// Two items per rear-carriage section, each coded from the front mobile carriage's
			// shelf depth.
			foreach (Section section in this.MobileCarriage(1).Sections)
			{
				quote.AddProduct(2, BOM.Format("SSPL.310.{0:8TH}", new object[]
				{
					frontMobileDepth
				}));
			}
		}

		/// <summary>
		/// Adds floor or rail products according to SmartGlideRails; both branches read the fixed
		/// carriage without a null check.
		/// </summary>
		private void CalculateFloors(BOM quote)
		{
			switch (this.SmartGlideRails)
			{
			// The plywood floor uses a start piece, middle pieces and an end piece, with the same
			// 3-unit shift as BuildSmartShelfFloor. Lengths [36, 48, 48, 36] give one start piece
			// at 33, two middle pieces at 48 and one end piece at 39.
			case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
			{
				List<float> lengths = (from x in this.FixedCarriage().Sections
				select x.Length).ToList<float>();
				float firstLength = lengths.First<float>();
				List<float> middleLengths = lengths.Skip(1).Take(lengths.Count - 2).ToList<float>();
				float lastLength = lengths.Last<float>();
				float frontMobileDepth = this.MobileCarriage(0).ShelfDepth.Value;
				// With a rear carriage the pieces come from the 183/184/185 series, coded by both
				// mobile depths; otherwise from the 180/181/182 series, coded by the front depth
				// only.
				if (this.MobileCarriage(1) != null)
				{
					float rearMobileDepth = this.MobileCarriage(1).ShelfDepth.Value;
					quote.AddProduct(1, BOM.Format("SSPL.183.{0:00}.{1:00}.{2:8TH}", new object[]
					{
						frontMobileDepth,
						rearMobileDepth,
						firstLength - 3f
					}));
					foreach (float length in middleLengths)
					{
						quote.AddProduct(1, BOM.Format("SSPL.184.{0:00}.{1:00}.{2:8TH}", new object[]
						{
							frontMobileDepth,
							rearMobileDepth,
							length
						}));
					}
					quote.AddProduct(1, BOM.Format("SSPL.185.{0:00}.{1:00}.{2:8TH}", new object[]
					{
						frontMobileDepth,
						rearMobileDepth,
						lastLength + 3f
					}));
					return;
				}
				quote.AddProduct(1, BOM.Format("SSPL.180.{0:00}.{1:8TH}", new object[]
				{
					frontMobileDepth,
					firstLength - 3f
				}));
				foreach (float length in middleLengths)
				{
					quote.AddProduct(1, BOM.Format("SSPL.181.{0:00}.{1:8TH}", new object[]
					{
						frontMobileDepth,
						length
					}));
				}
				quote.AddProduct(1, BOM.Format("SSPL.182.{0:00}.{1:8TH}", new object[]
				{
					frontMobileDepth,
					lastLength + 3f
				}));
				return;
			}
			// The rail pieces come from splitting the fixed carriage's Height with SubLengths.
			// Each piece adds two items, and a rear mobile carriage doubles that to four per
			// piece.
			case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
			{
				float fixedHeight = this.FixedCarriage().Height;
				foreach (double length in fixedHeight.SubLengths(24.0, 48.0))
				{
					quote.AddProduct(2, BOM.Format("SSP.450.{0:0000_8TH}", new object[]
					{
						length
					}));
					if (this.MobileCarriage(1) != null)
					{
						quote.AddProduct(2, BOM.Format("SSP.450.{0:0000_8TH}", new object[]
						{
							length
						}));
					}
				}
				foreach (double length in fixedHeight.SubLengths(12.0, 54.0))
				{
					quote.AddProduct(2, BOM.Format("SSP.601.401.{0:0000_8TH}", new object[]
					{
						length
					}));
					if (this.MobileCarriage(1) != null)
					{
						quote.AddProduct(2, BOM.Format("SSP.601.401.{0:0000_8TH}", new object[]
						{
							length
						}));
					}
				}
				break;
			}
			default:
				return;
			}
		}

		/// <summary>
		/// Adds SmartShelf products for each carriage in order: fixed, front mobile, then the rear
		/// mobile if present. Everything is tagged with the shelving color between the push and the
		/// pop.
		/// </summary>
		private void CalculateSmartShelf(BOM quote)
		{
			GenericCollection<Section> sections = this.FixedCarriage().Sections;
			float fixedShelvingHeight = this.FixedCarriage().ShelvingHeight.Value;
			float fixedShelfDepth = this.FixedCarriage().ShelfDepth.Value;
			float frontMobileShelvingHeight = this.MobileCarriage(0).ShelvingHeight.Value;
			quote.PushDefaultColor(base.GetShelvingColor());
			this.CalculateSmartShelfShelving(quote, this.FixedCarriage());
			// Added once per system (quantity 2), coded by the fixed shelf depth plus 0.125 and
			// the fixed shelving height.
			quote.AddProduct(2, BOM.Format("66.722.418.{0:8TH}.{1:0000_8TH}", new object[]
			{
				fixedShelfDepth + 0.125f,
				fixedShelvingHeight
			}));
			foreach (Section section in sections)
			{
				quote.AddProduct(1, BOM.Format("SSPL.411.{0:8TH}", new object[]
				{
					section.Length
				}));
				quote.AddProduct(1, BOM.Format("QS.KICK.03.{0:8TH}.01", new object[]
				{
					section.Length
				}));
				// The flat back code takes the section length plus 1.25 and the shelving height;
				// the NNDDD-style tokens are BOM.Format patterns.
				quote.AddProduct(1, BOM.Format("QS.FLATBP.{0:NNDDD}.{1:NNNDDD}", new object[]
				{
					section.Length + 1.25f,
					fixedShelvingHeight
				}));
			}
			// Mobile carriages go through CalculateSmartShelfShelving, which sends them to the
			// mobile path because carriage.IsMobile is true.
			this.CalculateSmartShelfShelving(quote, this.MobileCarriage(0));
			foreach (Section frontSection in this.MobileCarriage(0).Sections)
			{
				// Width plus 0.125 feeds both this item and the upright item below: a 24-wide
				// section is coded 24.125.
				quote.AddProduct(2, BOM.Format("SSPL.100.{0:8TH}", new object[]
				{
					frontSection.Width + 0.125f
				}));
				quote.AddProduct(2, BOM.Format("SSPL.102.{0:8TH}", new object[]
				{
					frontSection.Length + 1.25f
				}));
				quote.AddProduct(2, BOM.Format("66.722.418.{0:8TH}.{1:0000_8TH}", new object[]
				{
					frontSection.Width + 0.125f,
					frontMobileShelvingHeight
				}));
				quote.AddProduct(1, BOM.Format("QS.FLATBP.{0:NNDDD}.{1:NNNDDD}", new object[]
				{
					frontSection.Length + 1.25f,
					frontMobileShelvingHeight
				}));
			}
			if (this.MobileCarriage(1) != null)
			{
				this.CalculateSmartShelfShelving(quote, this.MobileCarriage(1));
				GenericCollection<Section> rearSections = this.MobileCarriage(1).Sections;
				float rearMobileShelvingHeight = this.MobileCarriage(1).ShelvingHeight.Value;
				foreach (Section rearSection in rearSections)
				{
					quote.AddProduct(2, BOM.Format("SSPL.100.{0:8TH}", new object[]
					{
						rearSection.Width + 0.125f
					}));
					quote.AddProduct(2, BOM.Format("SSPL.102.{0:8TH}", new object[]
					{
						rearSection.Length + 1.25f
					}));
					quote.AddProduct(2, BOM.Format("66.722.418.{0:8TH}.{1:0000_8TH}", new object[]
					{
						rearSection.Width + 0.125f,
						rearMobileShelvingHeight
					}));
					quote.AddProduct(1, BOM.Format("QS.FLATBP.{0:NNDDD}.{1:NNNDDD}", new object[]
					{
						rearSection.Length + 1.25f,
						rearMobileShelvingHeight
					}));
				}
			}
			quote.PopDefaultColor();
		}

		/// <summary>
		/// Adds cabinet-style products: end pieces for the fixed carriage, per-section parts for
		/// the fixed, front and rear carriages, then the generic shelving with the shelving color.
		/// </summary>
		private void CalculateCabinetStyle(BOM quote)
		{
			GenericCollection<Section> sections = this.MobileCarriage(0).Sections;
			float frontMobileShelvingHeight = this.MobileCarriage(0).ShelvingHeight.Value;
			float fixedShelvingHeight = this.FixedCarriage().ShelvingHeight.Value;
			float fixedShelfDepth = this.FixedCarriage().ShelfDepth.Value;
			int count = this.FixedCarriage().Sections.Count;
			// Two of the 107 item are added once, and count - 1 of the 106 item, so a fixed
			// carriage with 3 sections gets 2 + 2 of these.
			quote.AddProduct(2, BOM.Format("66.722.107.{0:8TH}.{1:0000_8TH}", new object[]
			{
				fixedShelfDepth + 0.125f,
				fixedShelvingHeight
			}));
			quote.AddProduct(count - 1, BOM.Format("66.722.106.{0:8TH}.{1:0000_8TH}", new object[]
			{
				fixedShelfDepth + 0.125f,
				fixedShelvingHeight
			}));
			foreach (Section section in this.FixedCarriage().Sections)
			{
				quote.AddProduct(1, BOM.Format("SSPL.415.{0:8TH}", new object[]
				{
					section.Length
				}));
				quote.AddProduct(1, BOM.Format("66.722.105.{0:8TH}.{1:8TH}", new object[]
				{
					section.Width,
					section.Length
				}));
				// Coded by the length minus 1.25 and the fixed shelving height: a 36 section gives
				// 34.75.
				quote.AddProduct(1, BOM.Format("66.722.010.{0:8TH}.{1:0000_8TH}", new object[]
				{
					section.Length - 1.25f,
					fixedShelvingHeight
				}));
				// Each section gets a top coded by its Length and Width.
				SmartGlideSystem.CalculateCabinetStyleTop(quote, section);
				quote.AddProduct(1, BOM.Format("66.722.014.{0:8TH}", new object[]
				{
					section.Length
				}));
			}
			foreach (Section frontSection in sections)
			{
				quote.AddProduct(2, BOM.Format("SSPL.101.{0:8TH}", new object[]
				{
					frontSection.Width + 0.125f
				}));
				quote.AddProduct(2, BOM.Format("SSPL.102.{0:8TH}", new object[]
				{
					frontSection.Length
				}));
				quote.AddProduct(2, BOM.Format("66.722.107.{0:8TH}.{1:0000_8TH}", new object[]
				{
					frontSection.Width + 0.125f,
					frontMobileShelvingHeight
				}));
				SmartGlideSystem.CalculateCabinetStyleTop(quote, frontSection);
				quote.AddProduct(1, BOM.Format("66.722.010.{0:8TH}.{1:0000_8TH}", new object[]
				{
					frontSection.Length - 1.25f,
					frontMobileShelvingHeight
				}));
			}
			// One 416 item per front mobile section, coded by its length.
			foreach (float length in (from x in this.MobileCarriage(0).Sections
			select x.Length).ToList<float>())
			{
				quote.AddProduct(1, BOM.Format("SSPL.416.{0:8TH}", new object[]
				{
					length
				}));
			}
			if (this.MobileCarriage(1) != null)
			{
				GenericCollection<Section> rearSections = this.MobileCarriage(1).Sections;
				float rearMobileShelvingHeight = this.MobileCarriage(1).ShelvingHeight.Value;
				foreach (Section rearSection in rearSections)
				{
					quote.AddProduct(2, BOM.Format("SSPL.101.{0:8TH}", new object[]
					{
						rearSection.Width + 0.125f
					}));
					quote.AddProduct(2, BOM.Format("SSPL.102.{0:8TH}", new object[]
					{
						rearSection.Length
					}));
					quote.AddProduct(2, BOM.Format("66.722.107.{0:8TH}.{1:0000_8TH}", new object[]
					{
						rearSection.Width + 0.125f,
						rearMobileShelvingHeight
					}));
					SmartGlideSystem.CalculateCabinetStyleTop(quote, rearSection);
					quote.AddProduct(1, BOM.Format("66.722.010.{0:8TH}.{1:0000_8TH}", new object[]
					{
						rearSection.Length - 1.25f,
						rearMobileShelvingHeight
					}));
				}
			}
			quote.PushDefaultColor(base.GetShelvingColor());
			// The shelving calculation runs last and uses the shelving color rather than the
			// carriage color.
			this.CalculateShelving(quote, false);
			quote.PopDefaultColor();
		}

		/// <summary>
		/// The code joins Length then Width with 00 formats; the parameter is named for mobile
		/// sections, but fixed and rear sections are passed too.
		/// </summary>
		private static void CalculateCabinetStyleTop(BOM quote, Section frontMobileSection)
		{
			quote.AddProduct(1, BOM.Format("QS{0:00}{1:00}SHA", new object[]
			{
				frontMobileSection.Length,
				frontMobileSection.Width
			}));
		}

		public override bool CanCustomizeSectionDoors()
		{
			return this.Doors == SmartGlideSystem.SmartGlideDoorsEnum.Custom;
		}

		/// <summary>
		/// Every carriage closes on the left, whatever carriage is passed.
		/// </summary>
		public override ClosingSide.Side ClosingSideFilter(Carriage carriage)
		{
			return ClosingSide.Side.Left;
		}

		/// <summary>
		/// Puts each row's width dimension 25 units below the row zone's bottom; the first row's
		/// dimension is pushed further out by GetDistance (1 for CabinetStyle, 0 for SmartShelf).
		/// </summary>
		public void ConfigCarriageDimensionPosition()
		{
			foreach (Row row in base.ManagerRows.Rows)
			{
				Dimension2D dimWidth = AnnotationsCommand.GetRowAnnotation(row).DimWidth;
				dimWidth.PtOffset.Y = -row.Zone.Height - 25f;
				if (base.ManagerRows.Rows.First == row)
				{
					dimWidth.PtOffset.Y -= this.GetDistance();
				}
			}
		}

		/// <summary>
		/// The order matters: ConfigureFloor reads the fixed carriage's sections, and the shelving
		/// style chosen here drives ConfigureShelving and ConfigWeldedFrames. Handles are turned
		/// off by setting the handle option name to HNONE.
		/// </summary>
		public override void Configure()
		{
			base.Configure();
			this.HandleOption.Value.Name = "HNONE";
			this.ConfigureFloor();
			this.ConfigureShelving();
			this.ConfigWeldedFrames();
			this.ConfigureOneMeter();
			this.ConfigureSwayBraces();
		}

		public override void ConfigurePanel(FrontRearPanel panel, Carriage carriage)
		{
			panel.Handle.Exists = false;
		}

		public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
		{
			SmartGlideElevationDrawer.Create(this, context.Section).Draw(drawer);
		}

		/// <summary>
		/// Draws a full elevation: the first row's sections side by side from the left, a concrete
		/// base under them, a floor bar, then the last row's sections starting at -GetDistance().
		/// </summary>
		public override void DrawElevationFull(IGraphics2D drawer)
		{
			SmartGlideElevationDrawer smartGlideElevationDrawer = null;
			float offset = 0f;
			float baseLength = 0f;
			drawer.Save();
			// Everything is shifted right by GetDistance, and Save/Restore keep this shift and the
			// canvas options from reaching later drawing.
			drawer.TranslateRotate(this.GetDistance(), 0f, 0f);
			CanvasOptions.Main.Hide();
			foreach (Section section in base.ManagerRows.Rows.First.Carriages.First.Sections)
			{
				smartGlideElevationDrawer = new SmartGlideElevationDrawer(this, section);
				smartGlideElevationDrawer.DrawFront(drawer, offset, 0f);
				offset += section.Height;
				baseLength += section.GetHeight();
			}
			// The base uses the sum of GetHeight() rather than the running Height offset, so the
			// concrete spans the sections' full drawn extent.
			offset = baseLength;
			if (smartGlideElevationDrawer != null)
			{
				// Only one drawer instance is needed for the base; it is the last section's
				// drawer, and the base is skipped if the first carriage has no sections.
				smartGlideElevationDrawer.DrawFront_Base_Concrete(drawer, -this.GetDistance(), 0f, offset + this.GetDistance() * 2f, false);
			}
			// The bar runs 4 units past the base on each side: with offset 72 and distance 1, it
			// starts at -5 and is 82 long.
			drawer.DrawRectangle((double)(-4f - this.GetDistance()), -0.5, (double)(offset + 8f + this.GetDistance() * 2f), 0.5, Color.Black, Color.Black);
			offset = -this.GetDistance();
			foreach (Section lastRowSection in base.ManagerRows.Rows.Last.Carriages.First.Sections)
			{
				smartGlideElevationDrawer = new SmartGlideElevationDrawer(this, lastRowSection);
				smartGlideElevationDrawer.DrawFront(drawer, offset, 0f);
				// Last-row sections are spaced by GetHeight plus the carriage's SectionOffset,
				// unlike the first row.
				offset += lastRowSection.GetHeight() + lastRowSection.Carriage.SectionOffset;
			}
			CanvasOptions.Main.Show();
			drawer.Restore();
		}

		/// <summary>
		/// This is the first carriage of row 0, or null when that row is missing.
		/// </summary>
		public Carriage FixedCarriage()
		{
			return this.SoloCarriage(0);
		}

		public override SystemChoices GetChoices()
		{
			return SmartGlideSystemChoicesCommand.GetChoices(this);
		}

		public override ItemComment GetClosurePanel()
		{
			return new ItemComment("", "", Globalization.GetDocumentText("LATERAL PANEL"));
		}

		public override string GetCoreName()
		{
			return SmartGlideSystem.Name;
		}

		/// <summary>
		/// Extra margin around the layout: 1 for CabinetStyle and 0 for SmartShelf. It feeds zone
		/// height, elevation offsets and 3D placement.
		/// </summary>
		public float GetDistance()
		{
			if (this.SmartGlideShelving() == SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle)
			{
				return 1f;
			}
			return 0f;
		}

		/// <summary>
		/// Calls Configure as a side effect before measuring. The width is the zone's Height (the
		/// layout is turned 270 degrees), and the height is the section's shelving height, falling
		/// back to 5.
		/// </summary>
		public override RectangleF GetElevationFullSize(Section section)
		{
			this.Configure();
			RectangleF zone = GenericService.Get(this.GetZone());
			return new RectangleF(0f, 0f, zone.Height, (section != null) ? (section.ShelvingHeight?.Value ?? 5f) : 5f);
		}

		/// <summary>
		/// Width builds up from fixed steps. For CabinetStyle (distance 1) and a 36 section without
		/// doors: 5 + 0 = 5, doubled to 10, + 25 + 36 + 55 = 126; doors add another 25 + 36.
		/// SmartShelf (distance 0) starts at 3, doubled to 6.
		/// </summary>
		public override RectangleF GetElevationSize(Section section)
		{
			if (section == null)
			{
				return new RectangleF(0f, 0f, 100f, 100f);
			}
			float width = 5f;
			width += this.GetDistance() * 2f - 2f;
			width += width;
			width += 25f;
			width += section.Height;
			if (section.CabinetDoors.Value)
			{
				width += 25f;
				width += section.Height;
			}
			width += 55f;
			return new RectangleF(0f, 0f, width, section.ShelvingHeight.Value + 5f);
		}

		/// <summary>
		/// Aisle = rail length minus the space the front mobile sections take, each counting its
		/// Height plus 1.75. Floor [38, 36] gives rails of 76; two 36 sections take 75.5, leaving
		/// 0.5.
		/// </summary>
		public float GetLengthAisle()
		{
			float sectionsLength = 0f;
			if (this.MobileCarriage(0) == null)
			{
				return this.GetLengthRails() - sectionsLength;
			}
			foreach (Section section in this.MobileCarriage(0).Sections)
			{
				sectionsLength += 0.625f + section.Height + 0.625f + 0.5f;
			}
			return this.GetLengthRails() - sectionsLength;
		}

		/// <summary>
		/// For SmartShelf, each carriage's top shelf is looked up by the key registered in
		/// InitializeModule, so that must have run first. Sections belonging to no known carriage
		/// fall back to the base top shelf.
		/// </summary>
		public override Shelf GetTopShelf(Section section)
		{
			AbstractShelving shelving = Section.GetShelving(section);
			switch (this.SmartGlideShelving())
			{
			case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
				return base.GetTopShelf(section);
			case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
				if (section == null)
				{
					return base.GetTopShelf(section);
				}
				if (section.Carriage == this.FixedCarriage())
				{
					return shelving.GetTopShelf(section, "SmartGlide.TopFixe");
				}
				if (section.Carriage == this.MobileCarriage(0))
				{
					return shelving.GetTopShelf(section, "SmartGlide.TopMobileA");
				}
				if (section.Carriage == this.MobileCarriage(1))
				{
					return shelving.GetTopShelf(section, "SmartGlide.TopMobileB");
				}
				return base.GetTopShelf(section);
			default:
				return shelving.GetTopShelf(section, "");
			}
		}

		public override bool HasClosurePanel()
		{
			return false;
		}

		public bool HasClosurePanelBothEnds()
		{
			return false;
		}

		/// <summary>
		/// SetAngleOffset(270) sets the rotation behind the Height-for-width swaps in the elevation
		/// size methods. SmartGlideBuilder rebuilds the rows before Configure, so anything set on
		/// the old carriages is lost.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			base.SetAngleOffset(270f);
			base.GeneralOption.CanopyTopType.Value = CanopyTop.TypeEnum.Steel;
			SmartGlideBuilder.Create(this).Build();
			this.ShowAllSectionDimensions();
			this.Configure();
			base.InitializeZone();
			this.Validate();
		}

		/// <summary>
		/// Registers the three top-shelf types under the keys GetTopShelf asks for; it must run
		/// before GetTopShelf is used with SmartShelf shelving.
		/// </summary>
		public static void InitializeModule()
		{
			AbstractShelf.Register("SmartGlide.TopFixe", typeof(SmartGlideTopFixe));
			AbstractShelf.Register("SmartGlide.TopMobileA", typeof(SmartGlideTopMobileA));
			AbstractShelf.Register("SmartGlide.TopMobileB", typeof(SmartGlideTopMobileB));
		}

		public override bool IsSwayBrace(Section section)
		{
			// Mobile sections always count as sway-braced; other sections defer to the base rule.
			return section.IsMobile() || base.IsSwayBrace(section);
		}

		/// <summary>
		/// Mobile index 0 is row 1 and index 1 is row 2; either is null when that row is missing.
		/// </summary>
		public Carriage MobileCarriage(int index)
		{
			return this.SoloCarriage(index + 1);
		}

		/// <summary>
		/// Only the exact string "SmartShelf" selects SmartShelf; any other value, null included,
		/// means CabinetStyle.
		/// </summary>
		public SmartGlideSystem.SmartGlideShelvingEnum SmartGlideShelving()
		{
			string shelving = GeneralOption.Shelving;
			if (shelving == "SmartShelf")
			{
				return SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf;
			}
			return SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle;
		}

		public override bool ShowCarriageProperties()
		{
			return false;
		}

		public override DialogResult ShowProperties()
		{
			return CoreSystemForm.Show(new SmartGlideControl(this));
		}

		public override bool ShowSectionProperties()
		{
			return SectionForm.Show(this);
		}

		public override string ToString()
		{
			return SmartGlideSystem.Name;
		}

		public override void Validate()
		{
			base.Validate();
			SmartGlideSystem.SmartGlideShelvingEnum smartGlideSystemShelving = this.SmartGlideShelving();
			if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle)
			{
				if (smartGlideSystemShelving == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
				{
					this.ValidateSmartShelf();
				}
			}
			else
			{
				this.ValidateCabinetStyle();
			}
			// This runs after the style check, so the seismic warning is added for either shelving
			// style.
			if (base.SeismicZone.Value >= 3)
			{
				MessageManager.Instance.AddWarning("SmartGlide may be unstable in seismic zones greater than 3");
			}
		}

		public override PointF GetRailsRearPoint()
		{
			return PointF.Empty;
		}

		public override void DrawRail(IGraphics2D drawer)
		{
			SmartGlideLayoutDrawer.Create(this, true).Draw(drawer);
		}

		/// <summary>
		/// Floor and sections share the shelving-color material; Save/Restore keep that material
		/// from reaching later rendering.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetMaterial(ColorChart.GetMaterial(base.GetShelvingColor()));
			this.RenderFloor(drawer);
			this.RenderSections(drawer);
			drawer.Restore();
		}

		/// <summary>
		/// Each carriage adds its width plus a 2-unit gap, and the trailing 1 is taken back once:
		/// three 24-wide carriages give 78 - 1 = 77. Height is the tallest carriage plus twice
		/// GetDistance.
		/// </summary>
		protected override void InitializeZone(bool doConfigure)
		{
			this.Width = 0f;
			this.Height = 0f;
			foreach (Row row in base.ManagerRows.Rows)
			{
				foreach (Carriage carriage in row.Carriages)
				{
					this.Width += carriage.Width + 2f;
					this.Height = Math.Max(this.Height, carriage.GetHeight());
				}
			}
			this.Width -= 1f;
			this.Height += this.GetDistance() * 2f;
			base.Zone = new RectangleF(0f, 0f, this.Width, this.Height);
		}

		/// <summary>
		/// Runs after the base configuration, so the added width and the zeroed Y are applied on
		/// top of whatever the base set. Each call adds AddedWidthToCarriages again to the width
		/// the base step left.
		/// </summary>
		protected override void ConfigureCarriages()
		{
			base.ConfigureCarriages();
			foreach (Row row in base.ManagerRows.Rows)
			{
				foreach (Carriage carriage in row.Carriages)
				{
					carriage.Width += SmartGlideSystem.AddedWidthToCarriages;
					carriage.Zone.Y = 0f;
					this.ConfigureCarriage(carriage);
				}
			}
		}

		protected override void DrawPlan(IGraphics2D drawer)
		{
			SmartGlideLayoutDrawer.Create(this, false).Draw(drawer);
		}

		/// <summary>
		/// An empty override, so the base carriage-length step does not run and carriage lengths
		/// stay as built.
		/// </summary>
		protected override void InitializeCarriageLength()
		{
		}

		/// <summary>
		/// One lock per mobile row; keyed-differently locks use a separate code when
		/// HasDifferentKeys is true.
		/// </summary>
		private void AddLocks(BOM quote)
		{
			if (!this.LockKey)
			{
				return;
			}
			int count = base.ManagerRows.GetRows(RowFilterEnum.MOBILE).Count;
			quote.AddProduct(count, this.HasDifferentKeys() ? "QMQLLOCKD" : "QMQLLOCK");
		}

		private void CalculateSmartShelfShelving(BOM quote, Carriage carriage)
		{
			if (carriage.IsMobile)
			{
				this.CalculateSmartShelfShelvingMobile(quote, carriage);
				return;
			}
			this.CalculateShelving(quote, carriage, true);
		}

		/// <summary>
		/// Builds the first frame section of the carriage and adds two SmartShelf shelving sets per
		/// section, then the generic shelving without its own flag and a full back on a single side
		/// for a mobile carriage.
		/// </summary>
		private void CalculateSmartShelfShelvingMobile(BOM quote, Carriage carriage)
		{
			FrameSection frameSection = FrameService.Build(carriage)[0];
			for (int i = 0; i < carriage.Sections.Count * 2; i++)
			{
				SmartShelfShelving.Calculate(quote, frameSection, carriage.System.GetShelvingColor());
			}
			this.CalculateShelving(quote, carriage, false);
			if (!carriage.IsMobile)
			{
				BackPanelHelper.CalculateFullBack(quote, carriage);
				return;
			}
			BackPanelHelper.CalculateFullBack(quote, carriage, FullBack.FullBackSideEnum.Unique);
		}

		/// <summary>
		/// Defaults are reset first so that overrides from an earlier style or rail choice do not
		/// survive a change; the branches then reapply only what the current combination needs.
		/// </summary>
		private void ConfigureCarriage(Carriage carriage)
		{
			carriage.ShelvingHeight.SetDefaultValue();
			foreach (Section section in carriage.Sections)
			{
				section.ShelvingHeight.SetDefaultValue();
				section.KickStrip.SetDefaultValue();
			}
			SmartGlideSystem.SmartGlideShelvingEnum smartGlideSystemShelving = this.SmartGlideShelving();
			if (smartGlideSystemShelving == SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle)
			{
				// A fixed cabinet-style carriage on a plywood floor is made 1 taller than the
				// default height; mobile cabinet-style sections lose their base and side extras.
				if (this.SmartGlideRails == SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor && !carriage.IsMobile)
				{
					carriage.ShelvingHeight.SetCustomValue(base.DefaultOption.Height.Value + 1f);
				}
				if (carriage.IsMobile)
				{
					foreach (Section mobileSection in carriage.Sections)
					{
						mobileSection.NoBase = true;
						mobileSection.ExtraLeft = 0f;
						mobileSection.ExtraRight = 0f;
					}
				}
				return;
			}
			if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
			{
				return;
			}
			// Mobile SmartShelf carriages lose front and back extras, and each section gets 0.625
			// on both sides. GetLengthAisle and RenderMobileSections count the same 0.625 twice
			// per section.
			if (carriage.IsMobile)
			{
				carriage.ExtraFront = 0f;
				carriage.ExtraBack = 0f;
				foreach (Section mobileSection in carriage.Sections)
				{
					mobileSection.ExtraLeft = 0.625f;
					mobileSection.ExtraRight = 0.625f;
				}
			}
			switch (this.SmartGlideRails)
			{
			case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
				if (carriage.IsMobile)
				{
					return;
				}
				// Fixed SmartShelf sections on a plywood floor get a 3-high kick strip and the
				// carriage is raised by 2; on a floor-mounted rail the carriage is raised by 1
				// with no kick strip.
				foreach (Section fixedSection in carriage.Sections)
				{
					fixedSection.KickStrip.SetCustomValue(new KickStripOption
					{
						Exists = true,
						Height = 3f
					});
				}
				carriage.ShelvingHeight.SetCustomValue(base.DefaultOption.Height.Value + 2f);
				return;
			case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
				if (!carriage.IsMobile)
				{
					carriage.ShelvingHeight.SetCustomValue(base.DefaultOption.Height.Value + 1f);
				}
				return;
			default:
				return;
			}
		}

		private void ConfigureFloor()
		{
			SmartGlideSystem.SmartGlideShelvingEnum smartGlideSystemShelving = this.SmartGlideShelving();
			if (smartGlideSystemShelving == SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle)
			{
				this.BuildCabinetStyleFloor();
				return;
			}
			if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
			{
				return;
			}
			this.BuildSmartShelfFloor();
		}

		/// <summary>
		/// Snaps every section height whose whole part is 39 (for example 39.0 or 39.9) to exactly
		/// 39.375 in all rows.
		/// </summary>
		private void ConfigureOneMeter()
		{
			foreach (Row row in base.ManagerRows.Rows)
			{
				foreach (Carriage carriage in row.Carriages)
				{
					foreach (Section section in carriage.Sections)
					{
						if (Math.Floor((double)section.Height) == Math.Floor(39.375))
						{
							section.Height = 39.375f;
						}
					}
				}
			}
		}

		/// <summary>
		/// Cabinet style uses hooked cabinet supports and SmartShelf uses back-to-back hooked
		/// supports, set on the system default option.
		/// </summary>
		private void ConfigureShelving()
		{
			SmartGlideSystem.SmartGlideShelvingEnum smartGlideSystemShelving = this.SmartGlideShelving();
			if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle)
			{
				if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
				{
					return;
				}
				base.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.BackToBackHooked();
			}
			else
			{
				base.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.CabinetStyleHooked();
				return;
			}
		}

		/// <summary>
		/// Only SmartShelf mobile carriages are changed; a missing rear carriage is skipped by the
		/// null check in the overload.
		/// </summary>
		private void ConfigureSwayBraces()
		{
			if (this.SmartGlideShelving() != SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
			{
				return;
			}
			this.ConfigureSwayBraces(this.MobileCarriage(0), true);
			this.ConfigureSwayBraces(this.MobileCarriage(1), true);
		}

		private void ConfigureSwayBraces(Carriage carriage, bool value)
		{
			if (carriage == null)
			{
				return;
			}
			foreach (Section section in carriage.Sections)
			{
				// A section with a full back gets no sway brace even when value is true.
				section.HasSwayBrace = (!section.FullBack.Value && value);
			}
		}

		private void ConfigWeldedFrames()
		{
			SmartGlideSystem.SmartGlideShelvingEnum smartGlideSystemShelving = this.SmartGlideShelving();
			if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle)
			{
				if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
				{
					return;
				}
				GeneralOption.WeldedFrames = true;
			}
			else
			{
				GeneralOption.WeldedFrames = false;
				return;
			}
		}

		/// <summary>
		/// The rail length is the floor sections' total plus 2: floor [38, 36] gives 76.
		/// </summary>
		private float GetLengthRails()
		{
			float length = 2f;
			foreach (float floorSection in this.Floor.Sections)
			{
				length += floorSection;
			}
			return length;
		}

		private static bool IsCovering(float mobileX, float mobileWidth, float fixedX, float fixedWidth)
		{
			return MathService.IsBMaskA(fixedX, fixedWidth, mobileX, mobileWidth);
		}

		private void ShowAllSectionDimensions()
		{
			foreach (Row row in base.ManagerRows.GetRows(RowFilterEnum.ALL))
			{
				foreach (Carriage carriage in row.Carriages)
				{
					foreach (Section section in carriage.Sections)
					{
						section.HasHeightDim = true;
					}
				}
			}
		}

		/// <summary>
		/// The null-conditional covers a missing row, so callers get null instead of an exception
		/// for an absent carriage.
		/// </summary>
		private Carriage SoloCarriage(int index)
		{
			return base.ManagerRows.Rows.GetSafe(index)?.Carriages.First;
		}

		/// <summary>
		/// Clears the error flag on every fixed section, so cabinet style reports no section errors
		/// after the base validation.
		/// </summary>
		private void ValidateCabinetStyle()
		{
			if (this.FixedCarriage() == null)
			{
				return;
			}
			foreach (Section section in this.FixedCarriage().Sections)
			{
				section.HasError = false;
			}
		}

		private void ValidateSmartShelf()
		{
		}

		/// <summary>
		/// Back panels are drawn only for SmartShelf, sized by section Height and shelving height;
		/// -1 is passed for the other dimension.
		/// </summary>
		private void RenderBackPanel(IDrawer3D drawer, Section section)
		{
			if (this.SmartGlideShelving() != SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
			{
				return;
			}
			SmartShelfBackPanel backPanel = new SmartShelfBackPanel();
			backPanel.SetSize(section.Height, -1f, section.ShelvingHeight.Value);
			backPanel.Render(drawer, 0f, 0f, 0f);
		}

		private static void RenderDoor(IDrawer3D drawer, Section section)
		{
			foreach (CabinetDoor cabinetDoor in CabinetDoor.GetCabinetDoors(section))
			{
				cabinetDoor.Render(drawer);
			}
		}

		/// <summary>
		/// Draws fixed sections one after another along Y, each at the running sum of section
		/// heights, and returns the carriage width so the caller can place the mobile carriages
		/// after it.
		/// </summary>
		private float RenderFixedSections(IDrawer3D drawer)
		{
			Carriage carriage = this.FixedCarriage();
			drawer.Save();
			if (this.SmartGlideShelving() == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
			{
				drawer.Translate(0.0, (double)this.GetDistance(), 0.0);
			}
			float offset = 0f;
			foreach (Section section in carriage.Sections)
			{
				drawer.Save();
				drawer.Translate(0.0, (double)offset, 0.0);
				if (this.SmartGlideShelving() == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
				{
					SmartShelfShelving.RenderFrames(drawer, section);
				}
				section.GetI<IRenderer>().Render(drawer);
				SmartGlideSystem.RenderDoor(drawer, section);
				if (this.FixedLateralPanel)
				{
					this.RenderLateralPanel(drawer, section);
				}
				this.RenderBackPanel(drawer, section);
				AbstractShelving shelving = Section.GetShelving(section);
				drawer.Translate(0.0, 0.0, (double)shelving.GetSectionShelvingHeight(section));
				// Three thin cubes at the shelving height sit just in front of and past the shelf
				// depth, spanning the section; their positions come from GetShelfDepth.
				drawer.DrawCube((double)(section.GetShelfDepth() - 0.1f), 0.0, 0.0, 0.10000000149011612, (double)section.Height, 1.5);
				drawer.DrawCube((double)section.GetShelfDepth(), 0.0, 1.5, 1.5, (double)section.Height, 0.10000000149011612);
				drawer.DrawCube((double)(section.GetShelfDepth() + 1.5f), 0.0, 0.5, 0.10000000149011612, (double)section.Height, 1.0);
				drawer.Restore();
				offset += section.Height;
			}
			drawer.Restore();
			return carriage.GetCarriageWidth();
		}

		/// <summary>
		/// The front mobile floor starts at SectionsFixed.Depth; the rear one follows after
		/// SectionsMobileA.Depth plus a 2-unit gap.
		/// </summary>
		private void RenderFloor(IDrawer3D drawer)
		{
			float x = this.SectionsFixed.Depth;
			this.RenderMobileFloor(drawer, x, this.SectionsMobileA);
			if (!this.MobileB)
			{
				return;
			}
			x += this.SectionsMobileA.Depth + 2f;
			this.RenderMobileFloor(drawer, x, this.SectionsMobileB);
		}

		private void RenderLateralPanel(IDrawer3D drawer, Section section)
		{
			if (this.SmartGlideShelving() != SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
			{
				return;
			}
			LateralPanel lateralPanel = new LateralPanel();
			lateralPanel.SetSize(-1f, section.GetShelfDepth(), section.ShelvingHeight.Value);
			lateralPanel.Render(drawer, 0f, 0f, 0f);
			// Two panels per section, one at each end along Y, 0 and section.Height apart.
			lateralPanel.Render(drawer, 0f, section.Height, 0f);
		}

		/// <summary>
		/// Draws two rails for the mobile carriage, the length of the fixed carriage's Height: with
		/// x = 30 and depth 24 they land at 34 and 52.
		/// </summary>
		private void RenderMobileFloorMountedRailsFloor(IDrawer3D drawer, float x, SmartGlideSections mobileSections)
		{
			FloorRails floorRails = new FloorRails();
			float height = this.FixedCarriage().Height;
			floorRails.SetSize(height, -1f, -1f);
			x += 2f;
			floorRails.Render(drawer, x + 2f, 0f, 0f);
			floorRails.Render(drawer, x + mobileSections.Depth - 2f, 0f, 0f);
		}

		private void RenderMobileFloor(IDrawer3D drawer, float x, SmartGlideSections mobileSections)
		{
			switch (this.SmartGlideRails)
			{
			case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
				this.RenderMobileStandardFloor(drawer, x, mobileSections);
				return;
			case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
				this.RenderMobileFloorMountedRailsFloor(drawer, x, mobileSections);
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Draws the given mobile carriage, counted among rows whose IsMobileCarriage is true,
		/// section by section. supportStyle 0 draws a support in front of the section and 1 draws
		/// arms reaching back by SectionsMobileA.Depth with posts. Returns the carriage width.
		/// </summary>
		private float RenderMobileSections(IDrawer3D drawer, int mobileCarriage, int supportStyle)
		{
			SmartGlideCarriage smartGlideCarriage = new SmartGlideCarriage();
			float offset = 0f;
			Carriage carriage = (from x in this.GetAllRows()
			where x.IsMobileCarriage()
			select x).ToList<Row>()[mobileCarriage].Carriages.First;
			foreach (Section section in carriage.Sections)
			{
				drawer.Save();
				SmartGlideSystem.SmartGlideShelvingEnum smartGlideSystemShelving = this.SmartGlideShelving();
				switch (smartGlideSystemShelving)
				{
				case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
					smartGlideCarriage.SetSize(section.Height, section.GetShelfDepth(), -1f);
					switch (this.SmartGlideRails)
					{
					case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
						// Sections sit 2 up on a plywood floor and 0.375 up on a floor rail, then
						// another 3 up after the carriage base.
						drawer.Translate(0.0, (double)offset, 2.0);
						break;
					case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
						drawer.Translate(0.0, (double)offset, 0.375);
						break;
					}
					break;
				case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
					// SmartShelf widens the carriage base by 1.25; the 0.625 Y shift below centres
					// the section on it.
					smartGlideCarriage.SetSize(section.Height + 1.25f, section.GetShelfDepth(), -1f);
					switch (this.SmartGlideRails)
					{
					case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
						drawer.Translate(0.0, (double)offset, 2.0);
						break;
					case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
						drawer.Translate(0.0, (double)offset, 0.375);
						break;
					}
					break;
				}
				smartGlideCarriage.Render(drawer);
				drawer.Translate(0.0, 0.0, 3.0);
				smartGlideSystemShelving = this.SmartGlideShelving();
				if (smartGlideSystemShelving == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
				{
					drawer.Translate(0.0, 0.625, 0.0);
					SmartShelfShelving.RenderFrames(drawer, section);
				}
				section.GetI<IRenderer>().Render(drawer);
				SmartGlideSystem.RenderDoor(drawer, section);
				if (this.MobileLateralPanel)
				{
					this.RenderLateralPanel(drawer, section);
				}
				this.RenderBackPanel(drawer, section);
				AbstractShelving shelving = Section.GetShelving(section);
				drawer.Translate(0.0, 0.0, (double)shelving.GetSectionShelvingHeight(section));
				switch (supportStyle)
				{
				case 0:
				{
					drawer.Save();
					smartGlideSystemShelving = this.SmartGlideShelving();
					if (smartGlideSystemShelving == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
					{
						drawer.Translate(0.0, 0.0, -2.0);
					}
					drawer.DrawCube(-2.0, 0.0, -3.0, 2.0, (double)section.Height, 1.5);
					drawer.DrawCube(-2.0, 0.0, -3.0, 2.0, (double)section.Height, 0.10000000149011612);
					drawer.Restore();
					break;
				}
				case 1:
				{
					float postDrop = 0f;
					drawer.DrawCube(0.0, 0.0, 0.0, 4.0, 3.0, 3.0);
					drawer.DrawCube((double)(-this.SectionsMobileA.Depth - 8f), 1.0, 0.5, (double)(this.SectionsMobileA.Depth + 12f), 2.0, 2.5);
					switch (this.SmartGlideRails)
					{
					case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
						postDrop = 3f;
						break;
					case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
						postDrop = 5f;
						break;
					}
					// The post drops 3 on plywood and 5 on a floor rail and always rises 2 above
					// its base: a plywood post spans -3 to 2.
					drawer.DrawCylinder(-this.SectionsMobileA.Depth - 6.5f, 1.5f, -postDrop, 1f, 1f, postDrop + 2f);
					drawer.DrawCube(0.0, (double)(section.Height - 3f), 0.0, 4.0, 3.0, 3.0);
					drawer.DrawCube((double)(-this.SectionsMobileA.Depth - 8f), (double)(section.Height - 3f), 0.5, (double)(this.SectionsMobileA.Depth + 12f), 2.0, 2.5);
					drawer.DrawCylinder(-this.SectionsMobileA.Depth - 6.5f, section.Height - 2.5f, -postDrop, 1f, 1f, postDrop + 2f);
					break;
				}
				}
				drawer.Restore();
				smartGlideSystemShelving = this.SmartGlideShelving();
				if (smartGlideSystemShelving != SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle)
				{
					if (smartGlideSystemShelving == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
					{
						// Sections advance by height plus SectionOffset, with SmartShelf adding
						// the 1.25 base widening, so the 3D spacing matches the widened carriage.
						offset += section.Height + 1.25f + carriage.SectionOffset;
					}
				}
				else
				{
					offset += section.Height + carriage.SectionOffset;
				}
			}
			return carriage.GetCarriageWidth();
		}

		/// <summary>
		/// Lays the Floor panels end to end along Y at depth x, each as long as its entry and as
		/// deep as the given sections' Depth.
		/// </summary>
		private void RenderMobileStandardFloor(IDrawer3D drawer, float x, SmartGlideSections mobileSections)
		{
			SmartGlideFloorMobile smartGlideFloorMobile = new SmartGlideFloorMobile();
			float offset = 0f;
			foreach (float floorSection in this.Floor.Sections)
			{
				smartGlideFloorMobile.SetSize(floorSection, mobileSections.Depth, -1f);
				smartGlideFloorMobile.Render(drawer, x, offset, 0f);
				offset += floorSection;
			}
		}

		/// <summary>
		/// Fixed carriage at x = 0, then a 2-unit gap, the front mobile carriage, another 2-unit
		/// gap and the rear one. A fixed width of 30 and a front width of 40 put the rear carriage
		/// at x = 74.
		/// </summary>
		private void RenderSections(IDrawer3D drawer)
		{
			float x = this.RenderFixedSections(drawer);
			x += 2f;
			drawer.Save();
			drawer.Translate((double)x, 0.0, 0.0);
			x += this.RenderMobileSections(drawer, 0, 0);
			drawer.Restore();
			x += 2f;
			// The rear carriage is drawn only when a second mobile row exists.
			if (base.ManagerRows.GetRows(RowFilterEnum.MOBILE).GetSafe(1) == null)
			{
				return;
			}
			drawer.Save();
			drawer.Translate((double)x, 0.0, 0.0);
			this.RenderMobileSections(drawer, 1, 1);
			drawer.Restore();
		}

		/// <summary>
		/// Only mobile SmartShelf carriages get the per-section frames; every other case falls back
		/// to the shelving's standard frame drawing.
		/// </summary>
		public void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y, float frameDepth)
		{
			AbstractShelving shelving = base.Shelving();
			if (this.SmartGlideShelving() != SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf)
			{
				shelving.DrawFrameStandard(drawer, carriage, x, y, frameDepth);
				return;
			}
			if (!carriage.IsMobile)
			{
				shelving.DrawFrameStandard(drawer, carriage, x, y, frameDepth);
				return;
			}
			this.DrawFrameSmartGlideMobile(drawer, carriage, x, y, frameDepth);
		}

		/// <summary>
		/// Draws two frames per section, at its ExtraLeft offset and at ExtraLeft plus Height, then
		/// moves Y by GetHeight plus SectionOffset so the next section follows.
		/// </summary>
		protected void DrawFrameSmartGlideMobile(IGraphics2D drawer, Carriage carriage, float x, float y, float frameDepth)
		{
			AbstractShelving shelving = base.Shelving();
			foreach (Section section in carriage.Sections)
			{
				shelving.DrawFrame(drawer, x, y + section.ExtraLeft, section.Width, frameDepth);
				shelving.DrawFrame(drawer, x, y + section.ExtraLeft + section.Height, section.Width, frameDepth);
				y += section.GetHeight();
				y += carriage.SectionOffset;
			}
		}
	}
}
