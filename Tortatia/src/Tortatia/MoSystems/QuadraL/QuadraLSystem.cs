/*
 * Models a storage system with one fixed carriage and one or two mobile carriages, each the first
 * carriage of its own row (row 0 fixed, rows 1 and 2 mobile). It turns that layout into a bill of
 * materials, sets up carriages, frames, shelf supports and sway braces for the chosen shelving
 * style (CabinetStyle or SmartShelf) and rail type, checks that mobile sections cover the fixed
 * ones, and draws 2D elevations, plans and a 3D render. Calculate runs ConfigureOneMeter, then
 * Initialize (build, Configure, InitializeZone, Validate), then the quoting path for the current
 * style. The public fields hold the shared state: floor lengths, panel flags and section depths.
 * Every default colour pushed on the BOM is popped in the same method.
 */
using System;
using System.Drawing;
using System.Linq;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoSystems.SmartShelf;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.QuadraL
{
	/// <summary>
	/// Also acts as the ICustomDrawFrame for its carriages, so frame drawing goes through DrawFrame
	/// below.
	/// </summary>
	public class QuadraLSystem : GenericSystem, ICustomDrawFrame
	{
		#region Enums
		public enum QuadraLDoorsEnum
		{
			/// <summary>
			/// Only Custom lets individual sections change their doors; see
			/// CanCustomizeSectionDoors.
			/// </summary>
			None, Front, All, Custom
		}
		public enum QuadraLRailsEnum
		{
			Standard,
			/// <summary>
			/// Butterfly rails put the fixed carriage 1 unit from the rail ends. The floor is then
			/// quoted as a pair of RQMS rails rather than Floor pieces.
			/// </summary>
			Butterfly
		}
		public enum QuadraLShelvingEnum
		{
			/// <summary>
			/// Chosen from the GeneralOption.Shelving string by QuadraLShelving(). Any unrecognised
			/// string counts as CabinetStyle.
			/// </summary>
			CabinetStyle, SmartShelf
		}
		#endregion

		#region Constants
		public const string Name = "QuadraL";

		public const float BumperWidth = 0.5f;
		/// <summary>
		/// Added to each carriage width every time ConfigureCarriages runs, after the base class
		/// has set the widths.
		/// </summary>
		public const float AddedWidthToCarriages = 0.1875f;
		#endregion

		#region Fields
		public bool CustomFloor = true;
		public QuadraLDoorsEnum Doors;
		public bool FixedBackPanel;
		public bool FixedLateralPanel;
		/// <summary>
		/// Ordered floor piece lengths along the rails. For CabinetStyle it is rebuilt from the
		/// fixed section heights. GetLengthRails sums it and adds 2.
		/// </summary>
		public QuadraLSections Floor = new QuadraLSections();
		public bool LockKey;
		public bool MobileB;
		public bool MobileBackPanel;
		public bool MobileLateralPanel;
		public QuadraLRailsEnum QuadraLRails;
		public QuadraLSections SectionsFixed = new QuadraLSections();
		public QuadraLSections SectionsMobileA = new QuadraLSections();
		public QuadraLSections SectionsMobileB = new QuadraLSections();
		#endregion

		#region Constructors
		/// <summary>
		/// The 100 by 100 size is only a starting value. InitializeZone replaces it from the
		/// carriage sizes.
		/// </summary>
		public QuadraLSystem()
		{
			AvailableShelvings = QuadraLSystemCommand.GetAvailableShelvings;

			ManagerRows = new QuadraLSystemCarriages(this);
			Width = 100;
			Height = 100;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Adds one anti-tip product per section of the given carriage. The part code ends in the
		/// section height, rounded by Fix and written in eighths by Format8th.
		/// </summary>
		public void AddQuadralSmartSpaceAntiTip(BOM quote, Carriage carriage)
		{
			foreach(var section in carriage.Sections)
			{
				quote.AddProduct(1, $"66.722.303.{Tortatia.MoMoney.Products.Measure.Format8th(section.Height.Fix())}",
					"QUADRAL");
			}
		}
		/// <summary>
		/// Adds two guide products for each entry in quadralSections. The code is built only from
		/// depth, so every entry gets the same code; Calculate passes mobile A's depth for mobile
		/// B's sections.
		/// </summary>
		public void AddQuadralSmartSpaceBrasGuideMobile2(BOM quote, QuadraLSections quadralSections, float depth)
		{
			foreach(var section in quadralSections.Sections)
			{
				quote.AddProduct(2, BOM.Format("66.722.302.{0:#}", depth));
			}
		}
		/// <summary>
		/// Replaces Floor with a copy of the fixed section heights, so fixed sections 36 and 48
		/// give Floor [36, 48] and a rail length of 86. With no fixed carriage, Floor is left as it
		/// was.
		/// </summary>
		public void BuildDefaultFloor()
		{
			if(FixedCarriage() == null)
			{
				return;
			}
			Floor.Sections.Clear();
			foreach(Section section in FixedCarriage().Sections)
			{
				Floor.Sections.Add(section.Height);
			}
		}
		/// <summary>
		/// ConfigureOneMeter runs before Initialize so that the snapped heights are in place when
		/// the layout is rebuilt and validated. The colour pushed here is popped at the very end,
		/// after the locks are added.
		/// </summary>
		public override void Calculate(BOM quote)
		{
			ConfigureOneMeter();
			Initialize();
			InitializeDifferentKeysCount();

			quote.SetSystemName(GetName());
			quote.PushDefaultColor(GetCarriageColor());
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
				{
					// CabinetStyle quoting. The fixed sections get QLS plus S or A with their
					// heights. Mobile A gets QLM. QLFL lines are added once per fixed section, but
					// with mobile A's shelf depth, height 0 and no install code.
					AddCarriageQuote(quote, FixedCarriage(), FixedCarriage().Sections, "QLS", true, "QUADRAL", true);
					AddCarriageQuote(quote, MobileCarriage(0), MobileCarriage(0).Sections, "QLM", false, "QUADRAL", true);
					AddCarriageQuote(quote, MobileCarriage(0), FixedCarriage().Sections, "QLFL", true, string.Empty, false);

					if(MobileCarriage(1) != null)
					{
						// The second mobile carriage is quoted over mobile A's sections (QLR), and
						// its floor lines again run over the fixed sections.
						AddCarriageQuote(quote, MobileCarriage(1), MobileCarriage(0).Sections, "QLR", false, "QUADRAL", true);
						AddCarriageQuote(quote, MobileCarriage(1), FixedCarriage().Sections, "QLFLT", true, string.Empty, false);
					}

					quote.PushDefaultColor(GetShelvingColor());
					CalculateShelving(quote, false);
					quote.PopDefaultColor();
					break;
				}
				case QuadraLShelvingEnum.SmartShelf:
				{
					quote.PushDefaultColor(GetShelvingColor());
					CalculateSmartShelfShelving(quote, FixedCarriage());
					// Glides come in pairs for each post, one more post than sections, so 3 fixed
					// sections give (3 + 1) * 2 = 8.
					quote.AddProduct((FixedCarriage().Sections.Count + 1) * 2, "QS.ZGLIDE");
					AddQuadralSmartShelfAnchor(quote, FixedCarriage());
					quote.PopDefaultColor();
					AddQuadralSmartSpaceAntiTip(quote, FixedCarriage());

					if(FixedLateralPanel)
					{
						AddQuadralLateralPanelFixed(quote, FixedCarriage(), 2);
					}

					// Mobile A's floor is quoted with first = true; mobile B's below with false,
					// which picks the Second floor type for standard rails.
					AddQuadralSmartShelfFloor(quote, MobileCarriage(0), true);
					AddQuadralSmartShelfCarriage(quote, MobileCarriage(0));
					quote.PushDefaultColor(GetShelvingColor());
					CalculateSmartShelfShelving(quote, MobileCarriage(0));
					quote.PopDefaultColor();

					if(MobileLateralPanel)
					{
						AddQuadralLateralPanel(quote, MobileCarriage(0), 2);
					}

					if(MobileCarriage(1) != null)
					{
						quote.PushDefaultColor(GetShelvingColor());
						CalculateSmartShelfShelving(quote, MobileCarriage(1));
						quote.PopDefaultColor();
						AddQuadralSmartShelfFloor(quote, MobileCarriage(1), false);
						AddQuadralSmartShelfCarriage(quote, MobileCarriage(1));
						AddQuadralSmartSpaceBrasGuideMobile2(quote, SectionsMobileB, SectionsMobileA.Depth);

						if(MobileLateralPanel)
						{
							AddQuadralLateralPanel(quote, MobileCarriage(1), 2);
						}
					}

					break;
				}
			}

			// Locks apply to both shelving styles and are skipped inside AddLocks unless LockKey
			// is set.
			AddLocks(quote);

			quote.PopDefaultColor();
		}

		

		public override bool CanCustomizeSectionDoors()
		{
			return Doors == QuadraLDoorsEnum.Custom;
		}
		/// <summary>
		/// Always reports Left, whatever carriage is passed.
		/// </summary>
		public override ClosingSide.Side ClosingSideFilter(Carriage carriage)
		{
			return ClosingSide.Side.Left;
		}
		/// <summary>
		/// Puts each row's width dimension 25 below its zone. The first row is pushed a further
		/// GetDistance() down, so with distance 1 and a 90 tall zone it lands at -116.
		/// </summary>
		public void ConfigCarriageDimensionPosition()
		{
			foreach(Row row in ManagerRows.Rows)
			{
				var dim = AnnotationsCommand.GetRowAnnotation(row).DimWidth;
				dim.PtOffset.Y = -row.Zone.Height - 25;
				if(ManagerRows.Rows.First == row)
				{
					dim.PtOffset.Y -= GetDistance();
				}
			}
		}
		/// <summary>
		/// Shelf supports, welded frames and sway braces depend on the shelving style and are set
		/// after base.Configure. Sway braces read each section's FullBack value, so they are set
		/// last.
		/// </summary>
		public override void Configure()
		{
			base.Configure();
			// Handles are turned off at system level, as ConfigurePanel does for each panel.
			HandleOption.Value.Name = "HNONE";
			ConfigureFloor();
			ConfigureShelving();
			ConfigWeldedFrames();
			ConfigureOneMeter();
			ConfigureSwayBraces();
		}
		public override void ConfigurePanel(FrontRearPanel panel, Carriage carriage)
		{
			panel.Handle.Exists = false;
		}
		public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
		{
			QuadraLElevationDrawer drawerQuadraL = QuadraLElevationDrawer.Create(this, context.Section);
			drawerQuadraL.Draw(drawer);
		}
		/// <summary>
		/// Draws the fixed row's section fronts in a row, shifted by GetDistance(), under a
		/// concrete base and a black ground line that run GetDistance() past each end. The last
		/// row's sections are then drawn from -GetDistance(). Canvas options are hidden while
		/// drawing, and the transform is saved and restored around it.
		/// </summary>
		public override void DrawElevationFull(IGraphics2D drawer)
		{
			QuadraLElevationDrawer drawerQuadraL = null;
			float height = 0;
			float fullHeight = 0;
			drawer.Save();
			drawer.TranslateRotate(GetDistance(), 0, 0);
			CanvasOptions.Main.Hide();
			foreach(var section in ManagerRows.Rows.First.Carriages.First.Sections)
			{
				drawerQuadraL = new QuadraLElevationDrawer(this, section);
				drawerQuadraL.DrawFront(drawer, height, 0);
				height += section.Height;
				fullHeight += section.GetHeight();
			}
			// The base uses the sum of GetHeight() values, not the Height values used to place
			// each front.
			height = fullHeight;
			drawerQuadraL?.DrawFront_Base_Concrete(drawer, -GetDistance(), 0, height + GetDistance() * 2, false);
			drawer.DrawRectangle(-4 - GetDistance(), -0.5, height + 8 + GetDistance() * 2, 0.5, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
			height = -GetDistance();
			foreach(var section in ManagerRows.Rows.Last.Carriages.First.Sections)
			{
				drawerQuadraL = new QuadraLElevationDrawer(this, section);
				drawerQuadraL.DrawFront(drawer, height, 0);
				height += section.GetHeight() + section.Carriage.SectionOffset;
			}
			CanvasOptions.Main.Show();
			drawer.Restore();
		}
		/// <summary>
		/// First carriage of row 0, or null when there is no such row.
		/// </summary>
		public Carriage FixedCarriage()
		{
			return SoloCarriage(0);
		}
		public override SystemChoices GetChoices()
		{
			return QuadraLSystemChoicesCommand.GetChoices(this);
		}
		public override ItemComment GetClosurePanel()
		{
			return new ItemComment(string.Empty, string.Empty, Globalization.GetDocumentText("LATERAL PANEL"));
		}
		public override string GetCoreName()
		{
			return Name;
		}
		/// <summary>
		/// Gap between the rail ends and the fixed carriage. For SmartShelf with standard rails it
		/// is half the extra rail length: Floor [36, 48] gives rails 86, fixed sections 36 and 48
		/// give 85.25, so the distance is 0.375. CabinetStyle and butterfly give 1.
		/// </summary>
		public float GetDistance()
		{
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					return 1;
				case QuadraLShelvingEnum.SmartShelf:
					switch(QuadraLRails)
					{
						case QuadraLRailsEnum.Standard:
							return (GetLengthRails() - GetLengthFixe()) / 2;
						case QuadraLRailsEnum.Butterfly:
							return 1;
					}
					break;
			}
			return 0;
		}
		/// <summary>
		/// Calls Configure() as a side effect. The width is the zone's Height, since the elevation
		/// runs along the rails.
		/// </summary>
		public override RectangleF GetElevationFullSize(Section section)
		{
			Configure();
			return new RectangleF(0, 0, GenericService.Get(GetZone()).Height, section.ShelvingHeight.Value + 5);
		}
		/// <summary>
		/// Width for a section is 5, plus 2 * (2 * distance - 2), plus 25, plus the section height,
		/// plus another 25 and height when it has cabinet doors, plus 55. A 36 section with
		/// distance 1 and no doors gives 10 + 25 + 36 + 55 = 126. A null section gives 100 by 100.
		/// </summary>
		public override RectangleF GetElevationSize(Section section)
		{
			float width;
			float height;
			if(section != null)
			{
				width = 5;

				width += GetDistance() * 2 - 2;
				width += width;
				width += 25;
				width += section.Height;
				if(section.CabinetDoors.Value)
				{
					width += 25;
					width += section.Height;
				}
				width += 55;

				height = section.ShelvingHeight.Value + 5;
			}
			else
			{
				width = 100f;
				height = 100f;
			}
			return new RectangleF(0, 0, width, height);
		}
		/// <summary>
		/// Rail length left over once mobile A is parked. Each mobile section takes its height plus
		/// 0.625 on each side and a 0.5 gap, so a single 36 section on 86 of rails leaves 86 -
		/// 37.75 = 48.25. With no mobile carriage the whole rail length is returned.
		/// </summary>
		public float GetLengthAisle()
		{
			float size = 0;
			if(MobileCarriage(0) == null)
			{
				return GetLengthRails() - size;
			}
			foreach(Section section in MobileCarriage(0).Sections)
			{
				size += 0.625f + section.Height + 0.625f + 0.5f;
			}
			return GetLengthRails() - size;
		}
		/// <summary>
		/// In SmartShelf, fixed sections use the QLFXQST top shelf and both mobile carriages use
		/// QLMAQST. These keys only resolve after InitializeModule has registered them.
		/// </summary>
		public override Shelf GetTopShelf(Section section)
		{
			AbstractShelving shelving = Section.GetShelving(section);
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					return base.GetTopShelf(section);
				case QuadraLShelvingEnum.SmartShelf:
					if(section.Carriage==FixedCarriage())
					{
						return shelving.GetTopShelf(section, "QLFXQST");
					}
					if(section.Carriage == MobileCarriage(0))
					{
						return shelving.GetTopShelf(section, "QLMAQST");
					}
					if(section.Carriage == MobileCarriage(1))
					{
						return shelving.GetTopShelf(section, "QLMAQST");
					}
					return base.GetTopShelf(section);
				default:
					return shelving.GetTopShelf(section, string.Empty);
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
		/// Order matters here. The builder must create the rows before dimensions, Configure, the
		/// zone and validation can walk them. The angle and steel canopy are forced each time.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			SetAngleOffset(270);

			GeneralOption.CanopyTopType.Value = CanopyTop.TypeEnum.Steel;

			QuadraLBuilder.Create(this).Build();
			ShowAllSectionDimensions();
			Configure();
			InitializeZone();
			Validate();
		}

		/// <summary>
		/// Registers the two top-shelf types under the keys that GetTopShelf asks for.
		/// </summary>
		public static void InitializeModule()
		{
			AbstractShelf.Register("QLFXQST", typeof(QuadraLFixedQST));
			AbstractShelf.Register("QLMAQST", typeof(QuadraLMobileAQST));
		}

		/// <summary>
		/// Mobile sections always get a sway brace. Other sections follow the base rule.
		/// </summary>
		public override bool IsSwayBrace(Section section)
		{
			return section.IsMobile() || base.IsSwayBrace(section);
		}
		/// <summary>
		/// Index 0 is row 1 and index 1 is row 2. The result is null when that row does not exist.
		/// </summary>
		public Carriage MobileCarriage(int index)
		{
			return SoloCarriage(index + 1);
		}
		public QuadraLShelvingEnum QuadraLShelving()
		{
			switch(GeneralOption.Shelving)
			{
				case "SmartShelf":
					return QuadraLShelvingEnum.SmartShelf;
				case "CabinetStyle":
					return QuadraLShelvingEnum.CabinetStyle;
				default:
					return QuadraLShelvingEnum.CabinetStyle;
			}
		}
		public override bool ShowCarriageProperties()
		{
			return CarriageForm.Show(this);
		}
		public override System.Windows.Forms.DialogResult ShowProperties()
		{
			return CoreSystemForm.Show(new QuadraLControl(this));
		}
		public override bool ShowSectionProperties()
		{
			return SectionForm.Show(this);
		}
		public override string ToString()
		{
			return Name;
		}
		public override void Validate()
		{
			base.Validate();

			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					ValidateCabinetStyle();
					break;
				case QuadraLShelvingEnum.SmartShelf:
					ValidateSmartShelf();
					break;
			}

			// The seismic warning is added on top of the style checks.
			if(SeismicZone.Value >= 3)
			{
				MessageManager.Instance.AddWarning("Quadral may be unstable in seismic zones greater than 3");
			}
		}
		public override PointF GetRailsRearPoint()
		{
			return PointF.Empty;
		}
		#endregion

		#region Protected Methods
		public override void DrawRail(IGraphics2D drawer)
		{
			QuadraLLayoutDrawer drawerLayoutQuadraL = QuadraLLayoutDrawer.Create(this, true);
			drawerLayoutQuadraL.Draw(drawer);
		}
		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetMaterial(ColorChart.GetMaterial(GetShelvingColor()));
			RenderFloor(drawer);
			RenderSections(drawer);
			drawer.Restore();
		}

		/// <summary>
		/// Width adds each carriage plus a 2 gap, less 1. Carriages of 40, 30 and 30 give 100 + 6 -
		/// 1 = 105. Height is the tallest carriage plus GetDistance() at each end.
		/// </summary>
		protected override void InitializeZone(bool doConfigure)
		{
			Width = 0;
			Height = 0;
			foreach(Row row in ManagerRows.Rows)
			{
				foreach(Carriage carriage in row.Carriages)
				{
					Width += carriage.Width + 2;
					Height = Math.Max(Height, carriage.GetHeight());
				}
			}
			Width--;
			Height += GetDistance() * 2;
			Zone = new RectangleF(0, 0, Width, Height);
		}
		/// <summary>
		/// Each carriage is widened by AddedWidthToCarriages and pinned to Y 0 before
		/// style-specific setup. The widening happens on every call.
		/// </summary>
		protected override void ConfigureCarriages()
		{
			base.ConfigureCarriages();
			foreach(Row row in ManagerRows.Rows)
			{
				foreach(Carriage carriage in row.Carriages)
				{
					carriage.Width += AddedWidthToCarriages;
					carriage.Zone.Y = 0;
					ConfigureCarriage(carriage);
				}
			}
		}
		protected override void DrawPlan(IGraphics2D drawer)
		{
			QuadraLLayoutDrawer drawerQuadraL = QuadraLLayoutDrawer.Create(this, false);
			drawerQuadraL.Draw(drawer);
		}

		/// <summary>
		/// Overridden as a no-op, so the base carriage length setup does not run for this system.
		/// </summary>
		protected override void InitializeCarriageLength()
		{

		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Adds one item per section in sections. The code is prefix plus S or A when hasPrefix is
		/// set. Height is the section shelving height, plus 2 on a mobile carriage, or 0 when
		/// hasHeight is false. Width is the floored section height and depth is the carriage's
		/// shelf depth. A front fixed section 36.5 wide and 84 high gives QLSS, 84, 36.
		/// </summary>
		private void AddCarriageQuote(BOM quote, Carriage carriage, GenericCollection<Section> sections, string prefix, bool hasPrefix, string install, bool hasHeight)
		{
			foreach(Section section in sections)
			{
				float height;
				if(hasHeight)
				{
					height = section.ShelvingHeight.Value;
					if(carriage.IsMobile)
					{
						height += 2;
					}
				}
				else
				{
					height = 0;
				}
				quote.AddItem(1, prefix + SectionPrefix(section, hasPrefix), height,
					MathService.Floor(section.Height), carriage.GetShelfDepth(), install, "");
			}
		}
		/// <summary>
		/// One lock per mobile row, using the D code when keys differ.
		/// </summary>
		private void AddLocks(BOM quote)
		{
			if (!LockKey)
			{
				return;
			}

			var MobileRows = ManagerRows.GetRows(RowFilterEnum.MOBILE).Count;
			quote.AddProduct(MobileRows, HasDifferentKeys() ? "QMQLLOCKD" : "QMQLLOCK");
		}
		/// <summary>
		/// Adds quantity panels per section, coded by the section shelving height and the
		/// carriage's fixed shelf depth.
		/// </summary>
		private static void AddQuadralLateralPanel(BOM quote, Carriage carriage, int quantity)
		{
			foreach(Section section in carriage.Sections)
			{
				quote.AddProduct(quantity, BOM.Format("66.722.418.{0:#}/{1:#}", section.ShelvingHeight.Value, carriage.GetShelfDepth().Fix()),
					"QUADRAL");
			}
		}
		/// <summary>
		/// Unlike the mobile variant, uses the carriage-level shelving height once instead of a
		/// line per section.
		/// </summary>
		private static void AddQuadralLateralPanelFixed(BOM quote, Carriage carriage, int quantity)
		{
			quote.AddProduct(quantity, BOM.Format("66.722.418.{0:#}/{1:#}", carriage.ShelvingHeight.Value, carriage.GetShelfDepth().Fix()),
				"QUADRAL");
		}
		private static void AddQuadralSmartShelfAnchor(BOM quote, Carriage carriage)
		{
			quote.AddProduct(carriage.Sections.Count, "66.722.014.220",
					"QUADRAL");
		}
		/// <summary>
		/// The format puts depth ({1}) before the section height ({0}) in the code.
		/// </summary>
		private static void AddQuadralSmartShelfCarriage(BOM quote, Carriage carriage)
		{
			foreach(Section section in carriage.Sections)
			{
				quote.AddProduct(1, BOM.Format("66.722.211/{1:#}.{0:#}", section.Height.Fix(), carriage.GetShelfDepth().Fix()),
					"QUADRAL");
			}
		}
		/// <summary>
		/// Butterfly rails skip the Floor list and add two RQMS rails sized to the zone height
		/// rounded up.
		/// </summary>
		private void AddQuadralSmartShelfFloor(BOM quote, Carriage carriage, bool first)
		{
			switch(QuadraLRails)
			{
				case QuadraLRailsEnum.Standard:
					Tortatia.QuadraL.Floor.FloorType floorType = first ? Tortatia.QuadraL.Floor.FloorType.First : Tortatia.QuadraL.Floor.FloorType.Second;
					// The standard floor length is the floor sections plus 2, matching the 2
					// that GetLengthRails adds.
					float totalLength = Floor.Sections.Sum() + 2;
					// The carriage's shelf depth is passed as the second size argument to
					// Floor.Create.
					float length = carriage.GetShelfDepth();
					Tortatia.QuadraL.Floor.Create(totalLength, length, floorType).Calculate(quote);
					break;
				case QuadraLRailsEnum.Butterfly:
					quote.AddProduct(2, BOM.Format("RQMS/{0:#}", Zone.Height.Ceiling()));
					break;
			}

		}
		/// <summary>
		/// Fixed carriages go through the regular shelving calculation with the extra flag set.
		/// Mobile carriages take the SmartShelf-specific path.
		/// </summary>
		private void CalculateSmartShelfShelving(BOM quote, Carriage carriage)
		{
			if(carriage.IsMobile)
			{
				CalculateSmartShelfShelvingMobile(quote, carriage);
			}
			else
			{
				CalculateShelving(quote, carriage, true);
			}
		}
		/// <summary>
		/// Only the first built frame section is used as the template, and two SmartShelf frames
		/// are quoted per section, so 3 sections give 6. Regular shelving and a full back on the
		/// Unique side follow.
		/// </summary>
		private void CalculateSmartShelfShelvingMobile(BOM quote, Carriage carriage)
		{
			FrameSection frameSection = FrameService.Build(carriage)[0];
			for(int i=0; i<(carriage.Sections.Count)*2; i++)
			{
				SmartShelfShelving.Calculate(quote, frameSection, carriage.System.GetShelvingColor());
			}
			
			CalculateShelving(quote, carriage, false);

			if(carriage.IsMobile)
			{
				BackPanelHelper.CalculateFullBack(
					quote: quote,
					carriage: carriage,
					side: FullBack.FullBackSideEnum.Unique);
			}
			else
			{
				BackPanelHelper.CalculateFullBack(
					quote: quote,
					carriage: carriage);

			}
		}
		/// <summary>
		/// Shelving heights and kick strips go back to their defaults first, so each call starts
		/// from a clean state before the style sets custom values.
		/// </summary>
		private void ConfigureCarriage(Carriage carriage)
		{
			carriage.ShelvingHeight.SetDefaultValue();
			foreach(Section section in carriage.Sections)
			{
				section.ShelvingHeight.SetDefaultValue();
				section.KickStrip.SetDefaultValue();
			}
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					if(carriage.IsMobile)
					{
						// Cabinet-style mobile carriages sit 2 lower than the default height, with
						// no base and no side extras.
						carriage.ShelvingHeight.SetCustomValue(DefaultOption.Height.Value - 2);
						foreach(Section section in carriage.Sections)
						{
							section.NoBase = true;
							section.ExtraLeft = 0;
							section.ExtraRight = 0;
						}
					}

					break;
				case QuadraLShelvingEnum.SmartShelf:
					if(carriage.IsMobile)
					{
						carriage.ExtraFront = 0;
						carriage.ExtraBack = 0;
						foreach(Section section in carriage.Sections)
						{
							// SmartShelf mobile sections get 0.625 on each side. This 1.25 in
							// total matches the 1.25 added per section in rendering and the aisle
							// length.
							section.ExtraLeft = 1.25f / 2;
							section.ExtraRight = 1.25f / 2;
						}
					}
					switch(QuadraLRails)
					{
						case QuadraLRailsEnum.Standard:
							// With standard rails the fixed carriage gets a 3 high kick strip on
							// each section. With either rail type it is raised 2 above the default
							// height.
							if(!carriage.IsMobile)
							{
								foreach(Section section in carriage.Sections)
								{
									KickStripOption kickStripObject = new KickStripOption();
									kickStripObject.Exists = true;
									kickStripObject.Height = 3;
									section.KickStrip.SetCustomValue(kickStripObject);
								}
								carriage.ShelvingHeight.SetCustomValue(DefaultOption.Height.Value + 2);
							}

							break;
						default:
							if(!carriage.IsMobile)
							{
								carriage.ShelvingHeight.SetCustomValue(DefaultOption.Height.Value + 2);
							}
							break;
					}
					break;
			}
		}
		/// <summary>
		/// Only CabinetStyle derives Floor from the fixed carriage. In SmartShelf the Floor lengths
		/// are left as they were.
		/// </summary>
		private void ConfigureFloor()
		{
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					BuildDefaultFloor();
					break;
			}
		}
		/// <summary>
		/// Any section whose height floors to 39 (from 39 up to 40) is set to exactly 39.375, so
		/// 39.5 becomes 39.375.
		/// </summary>
		private void ConfigureOneMeter()
		{
			foreach(Row row in ManagerRows.Rows)
			{
				foreach(Carriage carriage in row.Carriages)
				{
					foreach(Section section in carriage.Sections)
					{
						if(Math.Floor(section.Height) == Math.Floor(39.375))
						{
							section.Height = 39.375f;
						}
					}
				}
			}

		}
		private void ConfigureShelving()
		{
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.CabinetStyleHooked();
					break;
				case QuadraLShelvingEnum.SmartShelf:
					DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.BackToBackHooked();
					break;
			}
		}
		/// <summary>
		/// Only SmartShelf sets braces, and only on the mobile carriages. The overload ignores a
		/// missing carriage.
		/// </summary>
		private void ConfigureSwayBraces()
		{
			if(QuadraLShelving() != QuadraLShelvingEnum.SmartShelf)
			{
				return;
			}
			ConfigureSwayBraces(MobileCarriage(0), true);
			ConfigureSwayBraces(MobileCarriage(1), true);

		}
		/// <summary>
		/// A section gets a brace only when value is true and it has no full back.
		/// </summary>
		private void ConfigureSwayBraces(Carriage carriage, bool value)
		{
			if(carriage == null)
			{
				return;
			}
			foreach(Section section in carriage.Sections)
			{
				section.HasSwayBrace = !section.FullBack.Value && value;
			}
		}
		private void ConfigWeldedFrames()
		{
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					GeneralOption.WeldedFrames = false;
					break;
				case QuadraLShelvingEnum.SmartShelf:
					GeneralOption.WeldedFrames = true;
					break;
			}
		}
		/// <summary>
		/// Fixed carriage length is the sum of its section heights plus 1.25, or 0 without a fixed
		/// carriage.
		/// </summary>
		private float GetLengthFixe()
		{
			float lengthFixed = 0;
			if(FixedCarriage() == null)
			{
				return lengthFixed;
			}
			foreach(Section section in FixedCarriage().Sections)
			{
				lengthFixed += section.Height;
			}
			lengthFixed += 1.25f;
			return lengthFixed;
		}
		/// <summary>
		/// Starts at 2, so Floor [36, 48] gives 86 and an empty Floor gives 2.
		/// </summary>
		private float GetLengthRails()
		{
			float sizes = 2;
			foreach(float length in Floor.Sections)
			{
				sizes += length;
			}
			return sizes;
		}
		/// <summary>
		/// Passes the fixed span as the first pair and the mobile span as the second pair to
		/// MathService.IsBMaskA.
		/// </summary>
		private static bool IsCovering(float mobileX, float mobileWidth, float fixedX, float fixedWidth)
		{
			return MathService.IsBMaskA(fixedX, fixedWidth, mobileX, mobileWidth);
		}
		/// <summary>
		/// Front sections get S and others get A. The prefix is empty when hasPrefix is false.
		/// </summary>
		private static string SectionPrefix(Section section, bool hasPrefix)
		{
			if (!hasPrefix)
			{
				return string.Empty;
			}

			return section.IsFront() ? "S" : "A";
		}
		private void ShowAllSectionDimensions()
		{
			foreach(Row row in ManagerRows.GetRows(RowFilterEnum.ALL))
			{
				foreach(Carriage carriage in row.Carriages)
				{
					foreach(Section section in carriage.Sections)
					{
						section.HasHeightDim = true;
					}
				}
			}
		}
		/// <summary>
		/// The null-conditional returns null instead of a carriage when GetSafe finds no row at
		/// index.
		/// </summary>
		private Carriage SoloCarriage(int index)
		{
			return ManagerRows.Rows.GetSafe(index)?.Carriages.First;
		}
		private void ValidateCabinetStyle()
		{
			if(FixedCarriage() == null)
			{
				return;
			}
			foreach(Section section in FixedCarriage().Sections)
			{
				section.HasError = false;
			}
		}
		/// <summary>
		/// Walks the fixed sections from GetDistance() + 5/16 along the rails. Each mobile A
		/// section spans 0.625 + height + 0.625, widened by 0.5 on each side, and is tested at its
		/// own position and shifted by the aisle length. A fixed section is marked as an error when
		/// no span covers it. A 36 mobile section spans 37.25, tested as 38.25 starting at x - 0.5.
		/// </summary>
		private void ValidateSmartShelf()
		{
			float positionY = GetDistance() + 5 / 16.0f;
			if(FixedCarriage() != null)
			{
				foreach(Section section in FixedCarriage().Sections)
				{
					section.HasError = false;
					float x = 0;
					bool covered = false;
					if(MobileCarriage(0) != null)
					{
						foreach(Section mobileSection in MobileCarriage(0).Sections)
						{
							float length = 5 / 8.0f + mobileSection.Height + 5 / 8.0f;
							bool mobileA = IsCovering(x - 0.5f, length + 1, positionY, section.Height);
							bool mobileB = IsCovering(x + GetLengthAisle() - 0.5f, length + 1, positionY, section.Height);
							covered |= mobileA || mobileB;
							x += length + 0.5f;
						}
						section.HasError = !covered;
						// Fixed positions only advance when a mobile carriage exists. Without one,
						// each section's error is just cleared.
						positionY += section.Height;
					}
				}
			}
			CanvasEnvironment.Redraw();
		}
		/// <summary>
		/// Back panels are only drawn for SmartShelf and are sized to the section width and
		/// shelving height.
		/// </summary>
		private void RenderBackPanel(IDrawer3D drawer, Section section)
		{
			SmartShelfBackPanel smartShelfBackPanel = new SmartShelfBackPanel();
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					return;
				case QuadraLShelvingEnum.SmartShelf:
					break;
			}

			smartShelfBackPanel.SetSize(section.Height, -1, section.ShelvingHeight.Value);
			smartShelfBackPanel.Render(drawer, 0, 0, 0);
		}
		private static void RenderDoor(IDrawer3D drawer, Section section)
		{
			var doors = CabinetDoor.GetCabinetDoors(section);
			foreach(var door in doors)
			{
				door.Render(drawer);
			}
		}
		/// <summary>
		/// Lays the fixed sections one after another along Y, each offset by the heights before it,
		/// after a style-dependent shift: (1, 2) for CabinetStyle, GetDistance() for SmartShelf. At
		/// each section's shelving height, three thin cubes are drawn along its depth edge. The
		/// carriage width is returned, so RenderSections knows where the mobile carriages start.
		/// </summary>
		private float RenderFixedSections(IDrawer3D drawer)
		{
			Carriage carriage = FixedCarriage();

			drawer.Save();

			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					drawer.Translate(0, 1, 2);
					break;
				case QuadraLShelvingEnum.SmartShelf:
					drawer.Translate(0, GetDistance(), 0);
					break;
			}
			float x = 0;
			foreach(Section section in carriage.Sections)
			{
				drawer.Save();
				drawer.Translate(0, x, 0);
				switch(QuadraLShelving())
				{
					case QuadraLShelvingEnum.SmartShelf:
						SmartShelfShelving.RenderFrames(drawer, section);
						break;
				}

				section.GetI<IRenderer>().Render(drawer);

				RenderDoor(drawer, section);
				if(FixedLateralPanel)
				{
					RenderLateralPanel(drawer, section);
				}
				if(FixedBackPanel)
				{
					RenderBackPanel(drawer, section);
				}
				var shelving = Section.GetShelving(section);
				drawer.Translate(0, 0, shelving.GetSectionShelvingHeight(section));
				drawer.DrawCube(section.GetShelfDepth() - 0.1f, 0, 0, 0.1f, section.Height, 1.5);
				drawer.DrawCube(section.GetShelfDepth(), 0, 1.5, 1.5, section.Height, 0.1f);
				drawer.DrawCube(section.GetShelfDepth() + 1.5, 0, 0.5, 0.1f, section.Height, 1);
				drawer.Restore();
				x += section.Height;
			}

			drawer.Restore();
			return carriage.GetCarriageWidth();
		}
		/// <summary>
		/// Fixed floor pieces are drawn only for CabinetStyle, starting 1 along the rails. The
		/// mobile floor starts after the fixed depth, and the second one a further depth + 2 along
		/// when MobileB is set.
		/// </summary>
		private void RenderFloor(IDrawer3D drawer)
		{
			QuadraLFloorFixed floorFixed = new QuadraLFloorFixed();
			float x = 0;
			float z;
			if(QuadraLShelving() == QuadraLShelvingEnum.CabinetStyle)
			{
				z = 1;
				foreach(float length in SectionsFixed.Sections)
				{
					floorFixed.SetSize(length, SectionsFixed.Depth, -1);
					floorFixed.Render(drawer, x, z, 0);
					z += length;
				}
			}
			x += SectionsFixed.Depth;
			RenderMobileFloor(drawer, x, SectionsMobileA);
			if(MobileB)
			{
				x += SectionsMobileA.Depth + 2;
				RenderMobileFloor(drawer, x, SectionsMobileA);
			}
		}
		private void RenderLateralPanel(IDrawer3D drawer, Section section)
		{
			LateralPanel lateralPanel = new LateralPanel();
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.CabinetStyle:
					return;
				case QuadraLShelvingEnum.SmartShelf:
					break;
			}

			lateralPanel.SetSize(-1, section.GetShelfDepth(), section.ShelvingHeight.Value);
			lateralPanel.Render(drawer, 0, 0, 0);
			lateralPanel.Render(drawer, 0, section.Height, 0);
		}
		/// <summary>
		/// Rail length is the Floor sum plus 2. Two rails are drawn, 4 and depth units past the
		/// incoming x.
		/// </summary>
		private void RenderMobileButterFlyFloor(IDrawer3D drawer, float x, QuadraLSections mobileSections)
		{
			ButterFlyRails butterFlyRails = new ButterFlyRails();

			float length = 2;
			foreach(float section in Floor.Sections)
			{
				length += section;
			}

			butterFlyRails.SetSize(length, -1, -1);

			x += 2;
			butterFlyRails.Render(drawer, x + 2, 0, 0);
			butterFlyRails.Render(drawer, x + mobileSections.Depth - 2, 0, 0);
		}
		private void RenderMobileFloor(IDrawer3D drawer, float x, QuadraLSections mobileSections)
		{
			switch(QuadraLRails)
			{
				case QuadraLRailsEnum.Standard:
					RenderMobileStandardFloor(drawer, x, mobileSections);
					break;
				case QuadraLRailsEnum.Butterfly:
					RenderMobileButterFlyFloor(drawer, x, mobileSections);
					break;
			}
		}
		/// <summary>
		/// supportStyle 0 draws a rear support pair, lowered by 2 in SmartShelf. Style 1 draws
		/// brackets and cylinders at both section ends, with the cylinders reaching 3 down for
		/// standard rails and 5 for butterfly. Sections advance by height + SectionOffset, plus
		/// 1.25 in SmartShelf. The carriage always comes from the first mobile row.
		/// </summary>
		private float RenderMobileSections(IDrawer3D drawer, int supportStyle)
		{
			QuadraLCarriage quadraLCarriage = new QuadraLCarriage();
			float x = 0;
			Carriage carriage = ManagerRows.GetRows(RowFilterEnum.MOBILE).GetSafe(0).Carriages.First;
			foreach(Section section in carriage.Sections)
			{
				drawer.Save();
				switch(QuadraLShelving())
				{
					case QuadraLShelvingEnum.CabinetStyle:
						quadraLCarriage.SetSize(section.Height, section.GetShelfDepth(), -1);
						drawer.Translate(0, x, 2);
						break;
					case QuadraLShelvingEnum.SmartShelf:
						quadraLCarriage.SetSize(section.Height + 1.25f, section.GetShelfDepth(), -1);

						switch(QuadraLRails)
						{
							case QuadraLRailsEnum.Standard:
								drawer.Translate(0, x, 2);
								break;
							case QuadraLRailsEnum.Butterfly:
								drawer.Translate(0, x, 3 / 8.0);
								break;
						}

						break;
				}

				quadraLCarriage.Render(drawer);
				drawer.Translate(0, 0, 3);
				switch(QuadraLShelving())
				{
					case QuadraLShelvingEnum.SmartShelf:
						drawer.Translate(0, 5 / 8.0, 0);
						SmartShelfShelving.RenderFrames(drawer, section);
						break;
				}

				section.GetI<IRenderer>().Render(drawer);


				RenderDoor(drawer, section);

				if(MobileLateralPanel)
				{
					RenderLateralPanel(drawer, section);
				}

				if(MobileBackPanel)
				{
					RenderBackPanel(drawer, section);
				}
				var shelving = Section.GetShelving(section);
				drawer.Translate(0, 0, shelving.GetSectionShelvingHeight(section));
				switch(supportStyle)
				{
					case 0:
						drawer.Save();
						switch(QuadraLShelving())
						{
							case QuadraLShelvingEnum.SmartShelf:
								drawer.Translate(0, 0, -2);
								break;
						}
						drawer.DrawCube(-2, 0, -3, 2, section.Height, 1.5);
						drawer.DrawCube(-2, 0, -3, 2, section.Height, 0.1f);
						drawer.Restore();
						break;
					case 1:
						float offset = 0;
						drawer.DrawCube(0, 0, 0, 4, 3, 3);
						drawer.DrawCube(-SectionsMobileA.Depth - 8, 1, 0.5, SectionsMobileA.Depth + 12, 2, 2.5);
						switch(QuadraLRails)
						{
							case QuadraLRailsEnum.Standard:
								offset = 3;
								break;
							case QuadraLRailsEnum.Butterfly:
								offset = 5;
								break;
						}
						drawer.DrawCylinder(-SectionsMobileA.Depth - 6.5f, 1.5f, -offset, 1, 1, offset + 2);
						drawer.DrawCube(0, section.Height - 3, 0, 4, 3, 3);
						drawer.DrawCube(-SectionsMobileA.Depth - 8, section.Height - 3, 0.5, SectionsMobileA.Depth + 12, 2, 2.5);
						drawer.DrawCylinder(-SectionsMobileA.Depth - 6.5f, section.Height - 2.5f, -offset, 1, 1, offset + 2);
						break;
				}

				drawer.Restore();
				switch(QuadraLShelving())
				{
					case QuadraLShelvingEnum.CabinetStyle:
						x += section.Height + carriage.SectionOffset;
						break;
					case QuadraLShelvingEnum.SmartShelf:
						x += section.Height + 1.25f + carriage.SectionOffset;
						break;
				}
			}
			return carriage.GetCarriageWidth();
		}
		/// <summary>
		/// The first piece is lengthened by 2, so the pieces add up to GetLengthRails(). Floor [36,
		/// 48] gives pieces 38 at 0 and 48 at 38.
		/// </summary>
		private void RenderMobileStandardFloor(IDrawer3D drawer, float x, QuadraLSections mobileSections)
		{
			QuadraLFloorMobile floorMobile = new QuadraLFloorMobile();
			float z = 0;
			bool first = true;
			foreach(float length in Floor.Sections)
			{
				float realLength = length;
				if(first)
				{
					realLength += 2;
					first = false;
				}
				floorMobile.SetSize(realLength, mobileSections.Depth, -1);
				floorMobile.Render(drawer, x, z, 0);
				z += realLength;
			}
		}
		/// <summary>
		/// Draws the fixed carriage, then a 2 gap, mobile A with support style 0, another 2 gap,
		/// and a second mobile with style 1 only when a second mobile row exists. Each mobile is
		/// drawn inside its own Save and Restore.
		/// </summary>
		private void RenderSections(IDrawer3D drawer)
		{
			float x = RenderFixedSections(drawer);
			x += 2;
			drawer.Save();
			drawer.Translate(x, 0, 0);
			x += RenderMobileSections(drawer, 0);
			drawer.Restore();
			x += 2;
			if(ManagerRows.GetRows(RowFilterEnum.MOBILE).GetSafe(1) == null)
			{
				return;
			}
			drawer.Save();
			drawer.Translate(x, 0, 0);
			RenderMobileSections(drawer, 1);
			drawer.Restore();
		}
		/// <summary>
		/// SmartShelf mobile carriages get per-section frames. Fixed carriages and all CabinetStyle
		/// carriages use the shelving's standard frame drawing.
		/// </summary>
		public void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y, float frameDepth)
		{
			AbstractShelving shelving = Shelving();
			switch(QuadraLShelving())
			{
				case QuadraLShelvingEnum.SmartShelf:
					if(carriage.IsMobile)
					{
						DrawFrameQuadraLMobile(drawer, carriage, x, y, frameDepth);
					}
					else
					{
						shelving.DrawFrameStandard(drawer, carriage, x, y, frameDepth);
					}
					break;
				default:
					shelving.DrawFrameStandard(drawer, carriage, x, y, frameDepth);
					break;
			}
		}
		/// <summary>
		/// Draws a frame at each side of every section, offset by ExtraLeft (0.625 in SmartShelf),
		/// and moves on by the section's GetHeight() plus the carriage's SectionOffset.
		/// </summary>
		protected void DrawFrameQuadraLMobile(IGraphics2D drawer, Carriage carriage, float x, float y, float frameDepth)
		{
			AbstractShelving shelving = Shelving();
			foreach(Section section in carriage.Sections)
			{
				shelving.DrawFrame(drawer, x, y + section.ExtraLeft, section.Width, frameDepth);
				shelving.DrawFrame(drawer, x, y + section.ExtraLeft + section.Height, section.Width, frameDepth);
				y += section.GetHeight();
				y += carriage.SectionOffset;
			}
		}
		#endregion
	}
}
