/*
 * Models a mobile carriage system on floor rails. It lays rows and carriages out along X, places
 * rails across the carriage length, draws plan, front, side and elevation views, renders the
 * system in 3D, and adds parts to a bill of materials. Configure does the shared layout work: it
 * sets colors and bumpers, rebuilds the rail list from the section widths, then places each row
 * left to right and stacks each carriage's sections along Y. DrawLayout, DrawRail, Render and
 * DrawElevationContext each call Configure before drawing, so positions follow the current
 * options. HandleType, RailType, AddSpeedDeck, AddGreenWalk and LoopAirOpt are read throughout and
 * choose which handle parts and add-ons are drawn, rendered and quoted. Calculate reads the
 * configured state to fill the quote, and Validate reports option combinations that do not fit.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Windows;
using Tortatia.LoadComputation;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.GreenRak2.Components;
using Tortatia.Products.GREENWALK;
using Tortatia.Products.LoopAirs;
using Tortatia.Products.MetalTech;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tortatia.Utilities;
using Utils.Core;
using MathService = Utils.Core.MathService;

namespace Tortatia.Products.GreenRak2
{
	/// <summary>
	/// Holds the option fields and the Rails list that the configure, draw, render and quote
	/// methods below read; several of its methods keep the same part counts across views, for
	/// example one trolley per section plus one.
	/// </summary>
	public class GreenRakSystem : GenericSystem, IRails, IProduct, ILoadComputation
	{
		// CLASS : ENUM
		public enum HandleTypeEnum
		{
			/// <summary>
			/// Chooses the handle family: SafeCrank draws, renders and quotes a column, plate and
			/// crank handle, while Manual uses the ManualHandle drawables and quotes a single
			/// trolley part number.
			/// </summary>
			SafeCrank,
			Manual,
		}

		/// <summary>
		/// TopMountedSeismic and EmbeddedSeismic both count as seismic in HasSeismicRails and as
		/// anti-tip in IsAntiTipRails; only EmbeddedSeismic brings grout into the quote, and only
		/// when NoGrout is false.
		/// </summary>
		public enum RailTypeEnum
		{
			TopMounted,
			TopMountedSeismic,
			EmbeddedSeismic,
		}

		/// <summary>
		/// Picks how ConfigureRails places rails; GetRailCalculations offers Minimum only when the
		/// rail type is TopMounted.
		/// </summary>
		public enum RailCalculationEnum
		{
			Default,
			Minimum,
		}

		private const string Title = "GREENRAK";
		private const string Name = "GREENRAK2";

		/// <summary>
		/// Returned by GetCarriageHeight and used to lift the shelving and elevation dimensions
		/// above the carriage.
		/// </summary>
		private const float CarriageHeight = 3.75f;
		/// <summary>
		/// Extra front clearance in inches added ahead of mobile carriages in GetCarriageZone and
		/// in the plan dimensions; fixed carriages and systems without mobile carriages use smaller
		/// values instead.
		/// </summary>
		private const float HandleDistance = 7.376f;
		/// <summary>
		/// Depth of one trolley along Y; layout and 3D trolleys are centered on their Y position by
		/// shifting back half of it, and each link is shortened by it.
		/// </summary>
		private const float TrolleyDepth = 4.25f;

		public const string MinimumText =
			"Requires a floor levelness of 5/16\" maximum variation over 10'.";

		// OPTIONS
		public GreenRakSystem.RailTypeEnum RailType;
		public GreenRakSystem.RailCalculationEnum RailCalculation;
		public GreenRakSystem.HandleTypeEnum HandleType;
		public bool NoGrout;
		public bool AddSpeedDeck;
		public bool AddGreenWalk;

		/// <summary>
		/// Builds a new empty list on every read, so no child products are reported.
		/// </summary>
		public IEnumerable<IProduct> Children
		{
			get { return new List<IProduct>(); }
		}

		/// <summary>
		/// Rebuilt by ConfigureRails on every Configure call; AddRail reads Rails.Count, so the
		/// list must be cleared before new rails are added.
		/// </summary>
		protected ProductList<GreenRakRail> Rails { get; }
		public GREENWALK.GreenWalk GreenWalk = new GREENWALK.GreenWalk();
		public LoopAirOptions LoopAirOpt = new LoopAirOptions();

		/// <summary>
		/// Rails must exist before any Configure runs; the pot options start checked for both
		/// default and top shelves.
		/// </summary>
		public GreenRakSystem()
		{
			Rails = new ProductList<GreenRakRail>();
			DefaultOption.PotOption.Checked = true;
			TopShelfOptions.PotOption.Checked = true;
		}

		/// <summary>
		/// Opens the add-rows dialog with every count at zero and double-face and fixed entries
		/// disabled; a cancelled dialog leaves the rows untouched.
		/// </summary>
		public override void AddRows()
		{
			AddingRowsView view = new AddingRowsView()
				{
					CountDoubleFaceMobile = {Value = 0,},
					CountSingleFaceMobile = {Value = 0,},
					CountDoubleFaceFixed = {Value = 0,},
					CountSingleFaceFixed = {Value = 0,},
					AisleCount = {Value = 0,}
				};
			view.DisableFixes();
			view.DisableDoubles();
			if (!ConfirmationView.ShowWindow("Add New Rows", view, 300, 200))
			{
				return;
			}

			// Each of the four counts is passed with its own pair of flag values; a count of zero
			// is still passed through.
			AddCarriages(
				view.CountDoubleFaceMobile.Value,
				true,
				true);
			AddCarriages(
				view.CountSingleFaceMobile.Value,
				false,
				true);
			AddCarriages(
				view.CountDoubleFaceFixed.Value,
				true,
				false);
			AddCarriages(
				view.CountSingleFaceFixed.Value,
				false,
				false);
			// Aisles are added after all carriage rows, using the width entered in the same
			// dialog.
			AddAisles(
				view.AisleCount.Value,
				view.AisleWidth.Value);
		}

		/// <summary>
		/// Sets closing partitions to both and turns floor and ramp off before initializing, then
		/// configures and runs a plan drawing pass on a FakeGraphics2D; that pass goes through
		/// DrawLayout, which calls Configure again, and DrawName.
		/// </summary>
		public void Build()
		{
			GeneralOption.ClosingPartitions.Kind = ClosingPartitionOption.ClosingPartitionEnum.BOTH;
			GeneralOption.FloorOption.Exists = false;
			GeneralOption.RampOption.Exists = false;
			Initialize();
			Configure();
			DrawPlan(new FakeGraphics2D());
		}

		/// <summary>
		/// Converts stored shelving after the base open logic has loaded the document; the welded
		/// upgrade runs first and may set the shelving to BoltedGROWRAK, which the bolted upgrade
		/// then checks for.
		/// </summary>
		public override void AfterOpen()
		{
			base.AfterOpen();

			UpgradeGrowRakWeldedShelving();
			UpgradeGrowRakBoltedShelving();
		}

		/// <summary>
		/// Replaces an Agriculture4D shelving setting with BoltedGROWRAK; any other shelving name
		/// is left as it is.
		/// </summary>
		private void UpgradeGrowRakWeldedShelving()
		{
			if (Shelving().GetName() == "Agriculture4D")
			{
				GeneralOption.Shelving = "BoltedGROWRAK";
			}
		}

		/// <summary>
		/// Renames the three listed AGRICULTURE4D shelf types to their GROWRAKBOLTED equivalents in
		/// every custom group shelf; other shelf types, and all shelves when the shelving is not
		/// BoltedGROWRAK, are left unchanged.
		/// </summary>
		private void UpgradeGrowRakBoltedShelving()
		{
			if (Shelving().GetName() != "BoltedGROWRAK")
			{
				return;
			}

			foreach (GroupShelf groupShelf in CustomGroupShelfs)
			{
				foreach (Shelf shelf in groupShelf.Shelfs)
				{
					if (shelf.ShelfType == "AGRICULTURE4D.SHELF.CHANNELBEAM")
					{
						shelf.ShelfType = "GROWRAKBOLTED.SHELF.CHANNELBEAM";
					}

					if (shelf.ShelfType == "AGRICULTURE4D.SHELF.BOTTOMCHANNELBEAM")
					{
						shelf.ShelfType = "GROWRAKBOLTED.SHELF.BOTTOMCHANNELBEAM";
					}

					if (shelf.ShelfType == "AGRICULTURE4D.SHELF.DRYRAK")
					{
						shelf.ShelfType = "GROWRAKBOLTED.SHELF.DRYRAK";
					}
				}
			}
		}

		/// <summary>
		/// Aisles for GreenWalk are added before LoopAir.Initialize, so that the default group
		/// shelf returned by LoopAir is built on the final row set.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			ConfigureAislesForGreenWalk();
			DefaultGroupShelf = LoopAir.Initialize(this, LoopAirOpt);
		}

		/// <summary>
		/// Sets the system name first, then adds rails, grout when HasGrout allows it, and the
		/// carriage parts together with the speed deck, LoopAir and GreenWalk items.
		/// </summary>
		public override void Calculate(BOM quote)
		{
			quote.SetSystemName(GetName());
			Rails.Calculate(quote);
			CalculateGrout(quote);
			CalculateCarriages(quote);
		}

		/// <summary>
		/// Colors are set before base.Configure and bumpers before rails and rows; the rows are
		/// placed before the square feet are configured.
		/// </summary>
		public override void Configure()
		{
			ConfigureColor();
			base.Configure();
			ConfigureBumpers();
			ConfigureRails();
			ConfigureRows();
			ConfigureSquareFeet();
		}

		/// <summary>
		/// Sets carriage, system and panel to the same color code; subclasses can override it.
		/// </summary>
		protected virtual void ConfigureColor()
		{
			ColorOption.Carriage = "101.010";
			ColorOption.System = "101.010";
			ColorOption.Panel = "101.010";
		}

		/// <summary>
		/// Turns off every front and rear panel through a custom value, whatever the carriage.
		/// </summary>
		public override void ConfigurePanel(FrontRearPanel panel, Carriage carriage)
		{
			panel.Exists.SetCustomValue(false);
		}

		/// <summary>
		/// Overridden with an empty body, so the front view is drawn through DrawFrontView instead.
		/// </summary>
		public override void DrawFront(IGraphics2D drawer)
		{
		}

		/// <summary>
		/// Draws the floor band, then the rail line, then the carriages, so each later part is
		/// drawn over the earlier ones.
		/// </summary>
		public override void DrawFrontView(IGraphics2D drawer)
		{
			DrawFrontViewFloor(drawer);
			DrawFrontViewRails(drawer);
			DrawFrontViewSystem(drawer);
		}

		/// <summary>
		/// Calls Configure first so the rails, rows and zones drawn below match the current
		/// options; the order of the calls below sets the draw order, with dimensions and the
		/// warning text last.
		/// </summary>
		public void DrawLayout(IGraphics2D drawer)
		{
			Configure();
			Rails.DrawLayout(drawer);
			DrawLayoutRows(drawer);
			DrawGreenWalk(drawer);
			DrawLayoutDimensions(drawer);
			DrawLayoutCanopyOverall(drawer);
			DrawLayoutWarning(drawer);
		}

		/// <summary>
		/// Skipped in the plywood room view. Each pair of neighbouring rails gets a vertical
		/// dimension, taken from DimRailX at the index of the first rail of the pair, with its text
		/// at x = -10 halfway between them; for rails at 0 and 96, the text sits at y = 48.
		/// </summary>
		public override void DrawRail(IGraphics2D drawer)
		{
			if (RoomView.Current == RoomView.View.Plywood) return;

			Configure();
			Rails.DrawLayout(drawer);

			Annotations annotations = GetAnnotationManager().Annotations();
			float totalWidth = Width;

			Rails.ForEachTwin(
				(railA, railB) =>
				{
					Dimension2D dimRailX = annotations.DimRailX.GetSafe(Rails.IndexOf(railA));
					dimRailX.PtA.Create(0, railA.Position);
					dimRailX.PtB.Create(0, railB.Position);
					dimRailX.PtText.Create(-10, railA.Position + ((railB.Position - railA.Position) / 2));
					dimRailX.eDimension = Dimension2D.EnumDimension.Vertical;
					dimRailX.IsActive = true;
					dimRailX.Draw(drawer);
				});

			Dimension2D dimTopRail = annotations.DimTopRail;
			dimTopRail.IsActive = true;
			// The top dimension spans the full system width at the far end of the carriage length,
			// 25 units off the line.
			dimTopRail.DrawHorizonal(drawer, new PointF(0, GetCarriageLength()), totalWidth, 25);

			// The rear handle dimension is switched off in this view.
			GetNamedDimension("RearHandle").IsActive = false;
		}

		public override void DrawSide(IGraphics2D drawer)
		{
		}

		/// <summary>
		/// Draws the rail and wheel profile twice: once at x, and once section.Height further
		/// along, which gives both ends of the section.
		/// </summary>
		public override void DrawSideSectionRail(IGraphics2D drawer, float x, Section section)
		{
			drawer.Save();
			drawer.Translate(x, 0f);
			DrawSideSectionRailAndWheel(drawer);
			drawer.Translate(section.Height, 0f);
			DrawSideSectionRailAndWheel(drawer);
			drawer.Restore();
		}

		public override float GetCarriageHeight()
		{
			return GreenRakSystem.CarriageHeight;
		}

		/// <summary>
		/// Starts from the carriage zone with the carriage's own height, then grows it toward the
		/// front by ExtraFront plus the handle room (7.376 for mobile, 1.0 for fixed) and toward
		/// the back by ExtraBack. Example: a mobile carriage with ExtraFront 0 has its Y moved back
		/// by 7.376 + 1.25 = 8.626 and its height raised by 7.376 + ExtraBack.
		/// </summary>
		public override RectangleF GetCarriageZone(Carriage carriage)
		{
			RectangleF zone = new RectangleF()
			{
				X = carriage.Zone.X,
				Y = carriage.Zone.Y,
				Width = carriage.Zone.Width,
				Height = carriage.GetHeight()
			};

			float extraFront = carriage.ExtraFront +
			                   (carriage.IsMobile ? HandleDistance : 1.0f);
			float extraBack = carriage.ExtraBack;
			zone.Y -= extraFront + 1.25f;
			zone.Height = zone.Height + extraFront + extraBack;

			return zone;
		}

		public override string GetCoreName()
		{
			return GreenRakSystem.Name;
		}

		/// <summary>
		/// The false floor height of 0.375 plus 0.3475 gives a floor height of 0.7225.
		/// </summary>
		public override float GetFloorHeight()
		{
			return GetFalseFloorHeight() + 0.3475f;
		}

		public override string GetRailComment()
		{
			return "";
		}

		/// <summary>
		/// Sums the widths of all rows, aisles included, and rounds up to a whole number; widths
		/// 48.5 and 36 give 85.
		/// </summary>
		public float GetRailLength()
		{
			return (float)Math.Ceiling(
				Rows.Sum(x => x.Width));
		}

		/// <summary>
		/// Exports one Rail per GreenRakRail, each as long as GetRailLength, at floor height 0,
		/// without anti-tip or smart track; only the first rail in the list is marked as front.
		/// </summary>
		public override GenericCollection<Rail> GetRails()
		{
			GenericCollection<Rail> rails = new GenericCollection<Rail>();
			rails.AddRange(
				Rails.Select(x => new Rail()
					{
						Position = x.Position,
						Length = GetRailLength(),
						FloorHeight = 0,
						HasAntiTip = false,
						HasSmartTrack = false,
						IsFront = Rails.IndexOf(x) == 0
					}));
			return rails;
		}

		public override PointF GetRailsRearPoint()
		{
			return new PointF(0f, 0f);
		}

		public override bool HasFloor()
		{
			return true;
		}

		/// <summary>
		/// Removes the section properties feature after the base features are set up.
		/// </summary>
		public override void InitializeFeatures()
		{
			base.InitializeFeatures();
			RemoveFeature("SHOW_SECTION_PROPERTIES");
		}

		/// <summary>
		/// Calls Configure first so the 3D model uses current positions; the speed deck is rendered
		/// last, on top of the carriages and GreenWalk.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			Configure();
			Rails.Render(drawer);
			RenderCarriages(drawer);
			RenderGreenWalk(drawer);
			RenderSpeedDeckOnSystem(drawer);
		}

		/// <summary>
		/// Extrudes a six-point open profile 2.75 wide and 3 deep, with a 1.1 wide gap between its
		/// two ends, along the carriage height. A normal call places it at x = -1.3 turned one way;
		/// the lastCarriage call places it past the shelf depth plus 3.3 and turned the other way,
		/// so the last carriage gets a profile on both sides.
		/// </summary>
		private static void RenderSpeedDeckExtrusions(IDrawer3D drawer, Carriage carriage, bool lastCarriage = false)
		{
			drawer.Save();
			drawer.Rotate(90, 1, 0, 0);

			if (lastCarriage)
			{
				drawer.Translate(carriage.ShelfDepth.Value + 3.3, 52.5, -carriage.Height);
				drawer.Rotate(-90, 0, 0, 1);
			}
			else
			{
				drawer.Translate(-1.3, 52.5, -carriage.Height);
				drawer.Rotate(90, 0, 0, 1);
			}

			Vertex2[] path =
			{
				new Vertex2(-0.55d, 0),
				new Vertex2(-1.375d, 0),
				new Vertex2(-1.375d, -3),
				new Vertex2(1.375d, -3),
				new Vertex2(1.375d, 0),
				new Vertex2(0.55d, 0),
			};

			drawer.DrawExtrusionOpened(path, carriage.Height);
			drawer.Restore();
		}

		/// <summary>
		/// Renders the shared speed deck model, when loaded, under the fixed rotations and offsets
		/// below; RenderSpeedDeckOnSystem sets its position and mirror first.
		/// </summary>
		private static void RenderSpeedDeck(IDrawer3D drawer)
		{
			drawer.Save();

			drawer.Rotate(90, 1, 0, 0);
			drawer.Translate(1.3, 54, -50);
			drawer.Rotate(-90, 0, 1, 0);

			SpeedDeck.Object3D?.Value?.Render(drawer);

			drawer.Restore();
		}

		/// <summary>
		/// Returns false without opening a window when no carriage is selected; the changes are
		/// saved only when the dialog is confirmed, and only then is true returned.
		/// </summary>
		public override bool ShowCarriageProperties()
		{
			List<Carriage> carriages = new List<Carriage>(ManagerRows.GetSelectedCarriages());
			if (carriages.Count == 0)
			{
				return false;
			}
			CarriageView view = new CarriageView(carriages);
			if (ConfirmationView.ShowWindow("Carriage Properties", view, 400, 300))
			{
				view.Save();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Loads the view model from this system before showing it and writes back only on OK.
		/// </summary>
		public override DialogResult ShowProperties()
		{
			GreenRakViewModel viewModel = new GreenRakViewModel(this);
			viewModel.Load();

			if (UIService.OpenWindow(viewModel))
			{
				viewModel.Save();
				return DialogResult.OK;
			}

			return DialogResult.Cancel;
		}

		/// <summary>
		/// Runs the base checks first, then the GreenRak-specific ones, and finally lets the
		/// shelving validate against this system; each check adds its own error rather than
		/// stopping the others.
		/// </summary>
		public override void Validate()
		{
			base.Validate();
			ValidateSeismicRails();
			ValidateSpeedDeck();
			ValidateGreenWalk();
			ValidateCarriageLength();
			ValidateSectionsLength();
			Shelving().Validate(this);
		}

		/// <summary>
		/// Gives the same mapping as IsAntiTipRails: both seismic rail types return true and any
		/// other value returns false.
		/// </summary>
		protected override bool HasSeismicRails()
		{
			switch (RailType)
			{
				case RailTypeEnum.TopMounted:
					return false;
				case RailTypeEnum.TopMountedSeismic:
				case RailTypeEnum.EmbeddedSeismic:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Passes when AddSpeedDeck is off or when any aisle is at least 36 wide;
		/// GetSpeedDeckOrientation uses the same 36 test to choose where the deck goes.
		/// </summary>
		private void ValidateSpeedDeck()
		{
			if (!AddSpeedDeck)
			{
				return;
			}

			if (GetAllAisles().Where(x => x.Width >= 36).Any())
			{
				return;
			}

			AddError("An aisle wider or equals to 36\" is needed for the SpeedDeck to fit inside.");
		}

		private void ValidateGreenWalk()
		{
			if (!AddGreenWalk)
			{
				return;
			}

			if (GreenWalk.Ladders.Count < GreenWalk.LevelQuantity)
			{
				AddError(
					"GREENWALK : There needs to be at least 2 different Ladders' height for the selected amount of Level Quantity.");
			}

			// Each platform row needs 24 of aisle width plus a fixed 12; with two platform rows
			// the total aisle width must reach 60.
			float requiredAisleWidth = GreenWalk.PlatformRowQuantiy * 24f + 12.0f;
			if (GetAislesWidth() < requiredAisleWidth)
			{
				AddError(
					"GREENWALK : The total aisle width (including the ones used by the GREENWALK) must be at least " +
					UnitSystem.Current.MeasureSystem.Format(requiredAisleWidth));
			}
		}

		/// <summary>
		/// Left empty because rails are rebuilt by ConfigureRails inside Configure.
		/// </summary>
		public override void InitializeRails()
		{
			return;
		}

		/// <summary>
		/// Joins every aisle strip and every carriage zone (GetCarriageZone, so handle room is
		/// included) to find the Y extent. The width comes from the longest rail rather than the
		/// rows, and 3.375 is added to the height.
		/// </summary>
		protected override void InitializeZone(bool doConfigure)
		{
			RectangleF zone = new RectangleF();

			if (doConfigure)
			{
				Configure();
			}

			foreach (Row row in ManagerRows.Rows)
			{
				if (row.IsAisle)
				{
					zone = RectangleF.Union(zone, new RectangleF(row.Zone.X, 0, row.Zone.Width, 1));
				}
				else
				{
					zone = row.Carriages.Aggregate(zone,
						(current, carriage) => RectangleF.Union(current, GetCarriageZone(carriage)));
				}
			}

			float railsMaxLength = Rails.Max(x => x.Length);

			float offsetX = 0;

			// offsetX is always 0, so the zone starts at the system X; the Y uses the system Y
			// plus the lowest Y found above, which can be negative because of the front handle
			// room.
			zone = new RectangleF(X + offsetX, Y + zone.Y, railsMaxLength, zone.Height + 3.375f);
			// An empty layout still gets a 100 by 50 zone, so later drawing has a non-zero area to
			// work with.
			if (zone.Width.Equals(0))
			{
				zone.Width = 100;
			}

			if (zone.Height.Equals(0))
			{
				zone.Height = 50;
			}

			Zone = zone;
			Width = zone.Width;
		}

		protected override ItemComment GetLockingPin(Handle handle)
		{
			return new ItemComment(
				"",
				"", "");
		}

		/// <summary>
		/// Leaves without drawing for fixed sections, and for sections that are neither front nor
		/// back; back only counts with DualAccess.
		/// </summary>
		protected override void DrawElevationC_FrontRear(IGraphics2D drawer, float x, Section section)
		{
			bool isFront = section.IsFront();
			bool isBack = section.IsBack() && DualAccess;

			if (!section.IsMobile())
			{
				return;
			}

			if (!(isFront || isBack))
			{
				return;
			}

			drawer.Save();
			drawer.Translate(x, GetFloorHeight());

			drawer.Translate(section.Length, 0);
			drawer.Translate(Shelving().GetExtraFrontBack(), 0);
			drawer.Restore();
		}

		/// <summary>
		/// The three listed shelving names get the handle height dimension below; any other
		/// shelving uses the base dimensions.
		/// </summary>
		public override void DrawElevationC_Dimensions(IGraphics2D drawer, Carriage carriage, float x)
		{
			string shelvingName = Shelving().GetName();
			switch (shelvingName)
			{
				case "Agriculture4D":
				case "BoltedGROWRAK":
				case "Golf BoltedBULKRAK":
					DrawElevationC_CarriageAgriculture4DDimensions(drawer, x);
					break;
				default:
					base.DrawElevationC_Dimensions(drawer, carriage, x);
					break;
			}
		}

		/// <summary>
		/// Draws a vertical dimension from the floor to a handle height of 3.5 + 0.75 + 0.41 =
		/// 4.66. On side A it sits at the far edge of the section (section height plus panel depth)
		/// with its text 10 to the right; on side B it sits one panel depth to the left with its
		/// text 10 further left. Any other side throws.
		/// </summary>
		private void DrawElevationC_CarriageAgriculture4DDimensions(IGraphics2D drawer, float x)
		{
			Dimension2D dimension = new Dimension2D();
			Section section = GetElevationUtility().GetCurrentSection();
			float handleHeight = 3.5f + 0.75f + 0.41f;
			switch (ElevationSide)
			{
				case BaseSystem.SideEnum.SIDE_A:
					// Side A draws no dimension for a double-face section whose group shelf has
					// different sides.
					if (section.GetGroupShelf().HasDifferentSide() && section.IsDoubleFace())
					{
						break;
					}

					float fixedSectionWidth = section.Height + GetPanelDepth(section);
					dimension.eDimension = Dimension2D.EnumDimension.Vertical;
					dimension.PtA.Create(x + fixedSectionWidth, 0);
					dimension.PtB.Create(x + fixedSectionWidth, handleHeight);
					dimension.PtText.Create(x + fixedSectionWidth + 10, handleHeight / 2f);
					dimension.Draw(drawer);
					break;
				case BaseSystem.SideEnum.SIDE_B:
					float panelDepth = GetPanelDepth(section);

					float mobileSectionWidth = panelDepth;
					dimension.eDimension = Dimension2D.EnumDimension.Vertical;
					dimension.PtA.Create(x - mobileSectionWidth, 0);
					dimension.PtB.Create(x - mobileSectionWidth, handleHeight);
					dimension.PtText.Create(x - mobileSectionWidth - 10, handleHeight / 2f);
					dimension.Draw(drawer);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// LoopAir is drawn at the section's x before the y shift, so only the front and rear parts
		/// drawn by DrawSideFrontRear are raised by y.
		/// </summary>
		protected override void DrawElevationC_Extra(IGraphics2D drawer, float x, float y, Section section)
		{
			drawer.Save();
			drawer.Translate(x, 0);

			if (LoopAirOpt.Enabled)
			{
				LoopAir.DrawSide(drawer, section, this, LoopAirOpt);
			}

			drawer.Translate(0f, y);
			DrawSideFrontRear(drawer, section);
			drawer.Restore();
		}

		/// <summary>
		/// SafeCrank draws a column, a plate and the crank handle, while Manual draws only the
		/// manual handle; other values draw nothing.
		/// </summary>
		private void DrawSideFrontRear(IGraphics2D drawer, Section section)
		{
			Carriage carriage = section.Carriage;
			switch (HandleType)
			{
				case HandleTypeEnum.SafeCrank:
					DrawSideColumn(drawer, carriage);

					DrawSidePlate(drawer, carriage);
					DrawSideHandleSafeCrank(drawer);
					break;
				case HandleTypeEnum.Manual:
					DrawSideHandleManual(drawer);
					break;
			}
		}

		/// <summary>
		/// Fills a black band as tall as the false floor, extending 2 past each side of the
		/// carriage: x from -2 and width plus 4.
		/// </summary>
		protected override void DrawFrontCarriageFloor(IGraphics2D drawer, Carriage carriage)
		{
			float carriageWidth = carriage.GetCarriageWidth();
			float height = GetFalseFloorHeight();
			float width = carriageWidth + 4.0f;
			drawer.Save();
			drawer.SetBackGround(Color.Black);
			drawer.FillRectangle(-2, 0, width, height);
			drawer.Restore();
		}

		/// <summary>
		/// Fixed carriages get no wheels; mobile ones get two circles of radius 1.78125, centered 3
		/// in from each side.
		/// </summary>
		protected override void DrawFrontCarriageWheels(IGraphics2D drawer, Carriage carriage)
		{
			if (!carriage.IsMobile)
			{
				return;
			}

			float width = carriage.GetCarriageWidth();
			drawer.Save();
			drawer.DrawCircle(3, 1.78125f, 1.78125f, Color.Black, Color.White);
			drawer.DrawCircle(width - 3, 1.78125f, 1.78125f, Color.Black, Color.White);
			drawer.Restore();
		}

		protected override void DrawPlan(IGraphics2D drawer)
		{
			DrawLayout(drawer);
			DrawName(drawer);
		}

		protected override float GetFalseFloorHeight()
		{
			return 0.375f;
		}

		/// <summary>
		/// Each carriage is translated to its zone corner at false floor height and moved right by
		/// its left space, so RenderCarriage and the add-ons work in carriage-local coordinates.
		/// </summary>
		protected override void RenderCarriages(IDrawer3D drawer)
		{
			drawer.SetMaterial(GetSystemMaterial());
			List<Carriage> carriages = GetAllCarriages().ToList();
			foreach (Carriage carriage in carriages)
			{
				drawer.Save();
				drawer.Translate(carriage.Zone.X, carriage.Zone.Y, GetFalseFloorHeight());
				drawer.Translate(carriage.GetLeftSpace(), 0, 0);
				drawer.Translate(0.0, 0, 0);
				RenderCarriage(drawer, carriage);

				// Every carriage gets one speed deck profile; the last carriage in the list also
				// gets the mirrored one, matched by reference against LastOrDefault.
				if (AddSpeedDeck)
				{
					RenderSpeedDeckExtrusions(drawer, carriage);
					if (carriage == carriages.LastOrDefault())
					{
						RenderSpeedDeckExtrusions(drawer, carriage, true);
					}
				}

				if (LoopAirOpt.Enabled)
				{
					LoopAir.Render(drawer, carriage, this, LoopAirOpt);
				}

				drawer.Restore();
			}
		}

		/// <summary>
		/// Uses GetSpeedDeckOrientation; a scale of -1 mirrors the deck along X when it has to be
		/// placed after the previous carriage instead of at the next one.
		/// </summary>
		private void RenderSpeedDeckOnSystem(IDrawer3D drawer)
		{
			if (!AddSpeedDeck)
			{
				return;
			}

			(float x, float y, float scale) = GetSpeedDeckOrientation();
			drawer.Save();
			drawer.Translate(x, y, GetFalseFloorHeight());
			drawer.Scale(scale, 1, 1);
			RenderSpeedDeck(drawer);
			drawer.Restore();
		}

		/// <summary>
		/// Platforms are drawn once per position at level 1 and twice, at z1 and z2, at level 2;
		/// any other LevelQuantity draws no platforms, while ladders, safety bars and cantilevers
		/// are still drawn.
		/// </summary>
		private void RenderGreenWalk(IDrawer3D drawer)
		{
			if (!AddGreenWalk)
			{
				return;
			}

			IList<(float x, float y, Ladder ladder)> laddersPosition =
				GreenWalk.GetLaddersPositions(GetAllAisles());

			IEnumerable<Carriage> mobileCarriages = GetMobileCarriages();

			if (GreenWalk.LevelQuantity == 1)
			{
				IList<(float x, float y, float z)> platformsLevel1 = GreenWalk.GetPlatformsPositionsLevel1(
					GetAllAisles());
				foreach ((float xPos, float yPos, float zPos) in platformsLevel1)
				{
					drawer.Save();
					drawer.Translate(xPos, yPos, zPos);
					GreenWalk.Render(drawer);
					drawer.Restore();
				}
			}
			else if (GreenWalk.LevelQuantity == 2)
			{
				IList<(float x, float y, float z1, float z2)> platformsLevel2 =
					GreenWalk.GetPlatformsPositionsLevel2(GetAllAisles());
				foreach ((float xPos, float yPos, float z1, float z2) in platformsLevel2)
				{
					drawer.Save();
					drawer.Translate(xPos, yPos, z1);
					GreenWalk.Render(drawer);
					drawer.Restore();

					drawer.Save();
					drawer.Translate(xPos, yPos, z2);
					GreenWalk.Render(drawer);
					drawer.Restore();
				}
			}

			foreach ((float xPos, float yPos, Ladder ladder) in laddersPosition)
			{
				drawer.Save();
				drawer.Translate(xPos, yPos, GetFalseFloorHeight());
				ladder.RenderLadderOld(drawer);
				drawer.Restore();
			}

			// Safety bars use the sections of the first mobile carriage and are skipped when there
			// is none.
			GenericCollection<Section> sections = GetMobileCarriages().FirstOrDefault()?.Sections;
			if (sections != null)
			{
				// Each safety bar is a 26 by 1.105 by 3 box, starting 1 before its x and 10 above
				// its z.
				foreach ((float x, float y, float z) in GreenWalk.GetSafetyBarsPositions(Rows, sections))
				{
					drawer.DrawCube(x - 1, y, z + 10, 26, 1.105f, 3);
				}
			}

			GreenWalk.RenderCantilevers(drawer, mobileCarriages);
		}

		/// <summary>
		/// Draws the top view of each platform position, shifted by 0.2 and 0.5; level 1 passes 0
		/// as the second level height.
		/// </summary>
		private void DrawGreenWalk(IGraphics2D drawer)
		{
			if (!AddGreenWalk)
			{
				return;
			}

			if (GreenWalk.LevelQuantity == 1)
			{
				IList<(float x, float y, float z)> platformsLevel1 = GreenWalk.GetPlatformsPositionsLevel1(
					GetAllAisles());
				foreach ((float xPos, float yPos, float z0) in platformsLevel1)
				{
					drawer.Save();
					drawer.Translate(xPos + 0.2f, yPos + 0.5f);
					GreenWalk.DrawTop(drawer, z0, 0);
					drawer.Restore();
				}
			}
			else if (GreenWalk.LevelQuantity == 2)
			{
				IList<(float x, float y, float z1, float z2)> platformsLevel2 =
					GreenWalk.GetPlatformsPositionsLevel2(GetAllAisles());
				foreach ((float xPos, float yPos, float z1, float z2) in platformsLevel2)
				{
					drawer.Save();
					drawer.Translate(xPos + 0.2f, yPos + 0.5f);
					GreenWalk.DrawTop(drawer, z1, z2);
					drawer.Restore();
				}
			}
		}

		public override void DrawElevationContext(IGraphics2D drawer, ElevationContext context)
		{
			//bug fix : if params of select element changed in the same session, then GreenRak doesn't reload its Elevation
			if (context.Section == null)
			{
				return;
			}

			// With a speed deck, the elevations start 38.61 to the right, the same offset used by
			// the front view and the carriage dimension.
			float extraX = 0f;
			Configure();
			//Configure doesn't reinitialize Rows' Carriages, there are stored in GroupShelf that doesn't reload
			Legend.Instance.Clear();

			if (AddSpeedDeck)
			{
				extraX += 38.61f;
			}

			// Each elevation returns the x where the next one starts, so views A, B and C and the
			// extras are laid out side by side; the floor is then drawn across the whole
			// accumulated width.
			extraX = DrawElevationA(drawer, context, extraX);
			extraX = DrawElevationB(drawer, context, extraX);
			extraX = DrawElevationC(drawer, context, extraX);
			extraX += DrawElevation_Extra(drawer, extraX, context.Section);
			DrawElevation_Floor(drawer, 0, extraX);
			AddAdditionnalItems();
			// The legend is placed 15 past the last elevation, at the height of the floor plus the
			// carriage plus the section's shelving height.
			Legend.Instance.Draw(drawer, extraX + 15f, GetFloorHeight() + context.Section.Carriage.CarriageHeight() +
			                                           context.Section.ShelvingHeight.Value);
			return;
		}

		/// <summary>
		/// Draws the front or rear parts at (x, y); the speed deck is added only for a carriage in
		/// the first non-aisle row, and LoopAir only for the two listed shelving names.
		/// </summary>
		protected override void DrawElevationB_Extra(
			IGraphics2D drawer,
			float x,
			float y,
			Section section)
		{
			Carriage carriage = section.Carriage;
			drawer.Save();
			drawer.Translate(x, y);

			DrawFrontCarriageFrontRear(drawer, carriage);

			if (AddSpeedDeck && IsFirstRowMobile(carriage.Row))
			{
				DrawFrontSpeedDeck(drawer);
			}

			if (LoopAirOpt.Enabled)
			{
				switch (Shelving().GetName())
				{
					case "BoltedGROWRAK":
					case "Golf BoltedBULKRAK":
						LoopAir.DrawFront(drawer, section, this, LoopAirOpt);
						break;
				}
			}

			drawer.Restore();
		}

		/// <summary>
		/// SafeCrank draws plate, column and handle, in that order; Manual draws only the scaled
		/// manual plate.
		/// </summary>
		private void DrawFrontCarriageFrontRear(IGraphics2D drawer, Carriage carriage)
		{
			switch (HandleType)
			{
				case HandleTypeEnum.SafeCrank:
					DrawFrontCarriagePlate(drawer, carriage);
					DrawFrontCarriageColumn(drawer, carriage);
					DrawFrontCarriageHandle(drawer, carriage);
					break;
				case HandleTypeEnum.Manual:
					DrawFrontCarriagePlateManual(drawer, carriage);
					break;
			}
		}

		/// <summary>
		/// With a speed deck, the width dimension is widened by 38.61 and starts 38.61 further
		/// left, so it spans the speed deck and the carriage together; the speed deck height
		/// dimension is then drawn at that new start.
		/// </summary>
		protected override void DrawElevationB_CarriageDimension(
			IGraphics2D drawer,
			Section section,
			float x)
		{
			float carriageWidth = section.Carriage.GetCarriageWidth();
			if (AddSpeedDeck)
			{
				carriageWidth += 38.61f;
				x -= 38.61f;
			}

			Dimension2D dimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Horizontal };
			dimension.PtA.Create(x, 2);
			dimension.PtB.Create(x + carriageWidth, 2);
			dimension.PtText.Create(x + (carriageWidth / 2f), -5);
			dimension.Draw(drawer);

			if (AddSpeedDeck)
			{
				DrawElevationB_SpeedDeck(drawer, x);
			}
		}

		/// <summary>
		/// Vertical dimension of 97.23 from the floor, 4 to the left of x, with its text at half
		/// height.
		/// </summary>
		private void DrawElevationB_SpeedDeck(IGraphics2D drawer, float x)
		{
			Dimension2D dimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
			dimension.PtA.Create(x - 4, 0);
			dimension.PtB.Create(x - 4, 97.23f);
			dimension.PtText.Create(x - 9, 97.23f / 2f);
			dimension.Draw(drawer);
		}

		protected void DrawSideColumn(IGraphics2D drawer, Carriage carriage)
		{
			CreateColumn(carriage, FrontRearEnum.Front).DrawSide(new ExtensionDrawer(drawer, this));
		}

		protected void DrawSidePlate(IGraphics2D drawer, Carriage carriage)
		{
			CreatePlate(carriage).DrawSide(new ExtensionDrawer(drawer, this));
		}

		/// <summary>
		/// Shifted 4 left and 39.619 up, then mirrored on X, so the side view shows the crank
		/// facing the other way; the front view uses the same height.
		/// </summary>
		protected void DrawSideHandleSafeCrank(IGraphics2D drawer)
		{
			drawer.Save();
			drawer.Translate(-4f, 34f + 5.619f);
			drawer.Scale(-1.0f, 1.0f);
			HandleCollection.SafeCrank.DrawSide(drawer);
			drawer.Restore();
		}

		protected void DrawSideHandleManual(IGraphics2D drawer)
		{
			drawer.Save();
			drawer.MirrorAxisY();
			drawer.Translate(1f, Components.ManualHandle.LocationZ);
			Components.ManualHandle.Side?.Draw(new ExtensionDrawer(drawer, this));
			drawer.Restore();
		}

		/// <summary>
		/// Places the crank 17 in from the right side of the carriage (plus 0.05), at the same
		/// 39.619 height as the side view.
		/// </summary>
		protected static void DrawFrontCarriageHandle(IGraphics2D drawer, Carriage carriage)
		{
			float width = carriage.GetCarriageWidth();
			drawer.Save();
			drawer.Translate(width + 0.05f - 17f, 34f + 5.619f);
			HandleCollection.SafeCrank.DrawFront(drawer);
			drawer.Restore();
		}

		protected void DrawFrontCarriagePlate(IGraphics2D drawer, Carriage carriage)
		{
			CreatePlate(carriage).DrawFront(new ExtensionDrawer(drawer, this));
		}

		/// <summary>
		/// The manual front drawable is 48 wide and is stretched on X to the carriage width; a 96
		/// wide carriage gives a scale of 2.
		/// </summary>
		protected void DrawFrontCarriagePlateManual(IGraphics2D drawer, Carriage carriage)
		{
			const float manualHandleSize = 48f;
			float w = carriage.GetCarriageWidth();

			drawer.Save();
			drawer.Translate(0, ManualHandle.LocationZ);
			drawer.Scale(w / manualHandleSize, 1);
			ManualHandle.Front?.Draw(new ExtensionDrawer(drawer, this));
			drawer.Restore();
		}

		/// <summary>
		/// Writes the name 5.5 right of the system X and 8.5 above the bottom of the zone returned
		/// by GetZone.
		/// </summary>
		private void DrawName(IGraphics2D drawer)
		{
			RectangleF zone = GenericService.Get(GetZone());
			DrawName(drawer, X + 5.5f, zone.Y + zone.Height - 8.5f);
		}

		/// <summary>
		/// Bumpers go on every other rail: a rail added when the count is even (index 0, 2, 4 and
		/// so on) gets them. Each rail copies the current RailType and takes GetRailLength as its
		/// length.
		/// </summary>
		protected virtual void AddRail(float position)
		{
			bool hasBumpers = Rails.Count % 2 == 0;
			Rails.Add(
				new GreenRakRail()
				{
					RailType = RailType,
					Position = position,
					Length = GetRailLength(),
					HasBumpers = hasBumpers,
				});
		}

		private bool HasGrout()
		{
			return RailType == RailTypeEnum.EmbeddedSeismic && !NoGrout;
		}

		/// <summary>
		/// One bag per 156 of total rail length, plus 2, rounded up; rails totalling 300 give 300 /
		/// 156 + 2 = 3.92, so 4 bags.
		/// </summary>
		private int GetGroutBagCount()
		{
			const double areaPerBag = 156.0D;
			double lengthTotal = Rails.Select(x => x.Length).Sum();
			double value = (lengthTotal / areaPerBag) + 2;
			return (int)Math.Ceiling(value);
		}

		private void CalculateGrout(BOM quote)
		{
			if (!HasGrout())
			{
				return;
			}

			quote.AddProduct(
				GetGroutBagCount(),
				"C10.312.002",
				"",
				"",
				Material.MaterialEnum.Normal);
		}

		/// <summary>
		/// Adds trolleys and per-section parts, then a front column and handle, plus rear ones with
		/// DualAccess, and finally the shelving parts of the carriage.
		/// </summary>
		private void CalculateCarriage(BOM quote, Carriage carriage)
		{
			CalculateCarriageTrolleys(quote, carriage);
			CalculateCarriageSections(quote, carriage);
			CalculateCarriageFrontRear(
				quote,
				carriage,
				FrontRearEnum.Front);

			if (DualAccess)
			{
				CalculateCarriageFrontRear(
					quote,
					carriage,
					FrontRearEnum.Rear);
			}

			CalculateCarriageShelving(
				quote,
				carriage);
		}

		private void CalculateCarriageFrontRear(
			BOM quote,
			Carriage carriage,
			FrontRearEnum frontRear)
		{
			CalculateCarriageColumn(
				quote,
				carriage,
				frontRear);
			CalculateCarriageHandle(
				quote,
				carriage);
		}

		/// <summary>
		/// SafeCrank adds one handle whose part number comes from the carriage's handle color;
		/// Manual adds nothing here. With DualAccess this runs for front and rear, which gives two
		/// handles per carriage.
		/// </summary>
		protected virtual void CalculateCarriageHandle(BOM quote, Carriage carriage)
		{
			switch (HandleType)
			{
				case HandleTypeEnum.SafeCrank:
					string partNumber = HandleSafeCrank.GetProduct160FromColor(
						carriage.HandleOption.Value.Color);

					quote.AddProduct(
						1,
						partNumber,
						"",
						"",
						Material.MaterialEnum.Normal);
					break;
				case HandleTypeEnum.Manual:
					break;
			}
		}

		/// <summary>
		/// The part depends on the carriage's shelving id: GreenRak2 gets a light-duty column, the
		/// three listed ids get the column product from CreateColumn, and any other id adds no
		/// column.
		/// </summary>
		protected virtual void CalculateCarriageColumn(
			BOM quote,
			Carriage carriage,
			FrontRearEnum frontRear)
		{
			string shelving = carriage.ShelvingId;
			if (shelving == "GreenRak2")
			{
				CalculateCarriageColumnLightDuty(quote, carriage, frontRear);
			}
			else if (shelving == "Agriculture4D" || shelving == "BoltedGROWRAK" ||
			         shelving == "Golf BoltedBULKRAK")
			{
				CalculateCarriageColumnAgriculture4D(quote, carriage, frontRear);
			}
		}

		private static void CalculateCarriageColumnLightDuty(
			BOM quote,
			Carriage carriage,
			FrontRearEnum frontRear)
		{
			// The light-duty column is quoted 0.25 narrower than the carriage.
			float carriageWidth = carriage.GetCarriageWidth() -
			                      .25f;
			string color = carriage.GetShelvingColor();
			quote.AddProduct(
				1,
				BOM.Format("GR.120.{0:00.000}", carriageWidth),
				"",
				partColor: color,
				Material.MaterialEnum.Normal);
		}

		private void CalculateCarriageColumnAgriculture4D(
			BOM quote,
			Carriage carriage,
			FrontRearEnum frontRear)
		{
			CreateColumn(carriage, frontRear).Calculate(quote);
		}

		private void CalculateCarriageSections(BOM quote, Carriage carriage)
		{
			foreach (Section section in carriage.Sections)
			{
				CalculateSectionCentralSideMember(quote, section);
				CalculateSectionShaft(quote, section);
			}
		}

		/// <summary>
		/// Manual handles have no shaft. A SafeCrank section gets a shaft 6.375 shorter than the
		/// section height: a 96 section gives 89.625.
		/// </summary>
		private void CalculateSectionShaft(BOM quote, Section section)
		{
			if (HandleType == HandleTypeEnum.Manual)
			{
				return;
			}

			float length = section.Height - 6.375f;
			string color = section.Carriage.GetCarriageColor();
			
			quote.AddProduct(
				1,
				BOM.Format("GR.450.{0:000.000}", length),
				"",
				partColor: color,
				Material.MaterialEnum.Normal);
		}

		/// <summary>
		/// Only carrier carriages are quoted; the speed deck, LoopAir shelves and GreenWalk
		/// sections are added after all carriages.
		/// </summary>
		private void CalculateCarriages(BOM quote)
		{
			IEnumerable<Carriage> carriages = ManagerRows.GetCarrierCarriages();
			foreach (Carriage carriage in carriages)
			{
				CalculateCarriage(
					quote,
					carriage);
			}

			if (AddSpeedDeck)
			{
				CalculateSpeedDeck(quote);
			}


			LoopAirShelf.CalculateComplete(quote, ManagerRows);
			GreenWalkCalculate(quote);
		}

		private void GreenWalkCalculate(BOM quote)
		{
			if (!AddGreenWalk)
			{
				return;
			}

			List<Carriage> carriages = ManagerRows
				.GetCarrierCarriages()
				.ToList();

			GreenWalk.CalculateSections(quote, carriages);
		}

		/// <summary>
		/// Adds the speed deck itself once. The first loop then adds one entry per section of the
		/// first mobile carriage only, and the second loop adds one per section of every mobile
		/// carriage, that first one included; each entry's part number is built from the section
		/// length.
		/// </summary>
		private void CalculateSpeedDeck(BOM quote)
		{
			quote.AddProduct(
				1,
				BOM.Format("D29.001.001"),
				"",
				"",
				Material.MaterialEnum.Normal);

			IEnumerable<Carriage> mobileCarriages = GetMobileCarriages();

			foreach (Carriage firstCarriage in mobileCarriages.Take<Carriage>(1))
			{
				foreach (Section section in firstCarriage.Sections)
				{
					quote.AddProduct(1, BOM.Format("4D.130.{0:0000_8TH}", section.Length),
						"", "", Material.MaterialEnum.Normal);
				}
			}

			foreach (Carriage carriage in mobileCarriages)
			{
				foreach (Section section in carriage.Sections)
				{
					quote.AddProduct(1, BOM.Format("4D.130.{0:0000_8TH}", section.Length),
						"", "", Material.MaterialEnum.Normal);
				}
			}
		}

		private static void CalculateCarriageShelving(BOM quote, Carriage carriage)
		{
			carriage.CalculateQuote(quote, true);
		}

		private bool IsAntiTipRails()
		{
			bool isAntiTip;
			switch (RailType)
			{
				case RailTypeEnum.TopMounted:
					isAntiTip = false;
					break;
				case RailTypeEnum.TopMountedSeismic:
					isAntiTip = true;
					break;
				case RailTypeEnum.EmbeddedSeismic:
					isAntiTip = true;
					break;
				default:
					isAntiTip = false;
					break;
			}

			return isAntiTip;
		}

		/// <summary>
		/// For both handle types the quantities add up to one end part, one per section minus one,
		/// and one more end part, which gives Sections.Count + 1 in total. That matches the
		/// trolleys drawn in layout and rendered: a 3-section carriage gives 1 + 2 + 1 = 4.
		/// </summary>
		protected virtual void CalculateCarriageTrolleys(BOM quote, Carriage carriage)
		{
			float carriageWidth = carriage.GetCarriageWidth();
			int sectionCount = carriage.Sections.Count - 1;
			string color = carriage.GetCarriageColor();

			switch (HandleType)
			{
				case HandleTypeEnum.SafeCrank:
				{
					// Anti-tip rails switch all three trolley part numbers; DualAccess picks a
					// different end part number and quotes 2 instead of 1 of the width-based part,
					// whose width is 1.5 narrower than the carriage.
					if (IsAntiTipRails())
					{
						string partNumber = GeneralOption.DualAccess
							? "GR.151.{0:00.000}"
							: "GR.118.{0:00.000}";

						int qualityColumn = GeneralOption.DualAccess ? 2 : 1;

						quote.AddProduct(1, BOM.Format("GR.139.{0:00.000}", carriageWidth),
							"", color, Material.MaterialEnum.Normal);
						quote.AddProduct(sectionCount, BOM.Format("GR.117.{0:00.000}", carriageWidth),
							"", color, Material.MaterialEnum.Normal);
						quote.AddProduct(1, BOM.Format(partNumber, carriageWidth), "",
							color, Material.MaterialEnum.Normal);
						quote.AddProduct(qualityColumn,
							BOM.Format("GR.494.{0:8TH}", carriageWidth - 1.5f), "",
							"", Material.MaterialEnum.Normal);
					}
					else
					{
						string partNumber = GeneralOption.DualAccess
							? "GR.138.{0:00.000}"
							: "GR.102.{0:00.000}";

						int qualityColumn = GeneralOption.DualAccess ? 2 : 1;

						quote.AddProduct(1, BOM.Format("GR.137.{0:00.000}", carriageWidth),
							"", color, Material.MaterialEnum.Normal);
						quote.AddProduct(sectionCount, BOM.Format("GR.101.{0:00.000}", carriageWidth),
							"", color, Material.MaterialEnum.Normal);
						quote.AddProduct(1, BOM.Format(partNumber, carriageWidth), "",
							color, Material.MaterialEnum.Normal);
						quote.AddProduct(qualityColumn,
							BOM.Format("GR.494.{0:8TH}", carriageWidth - 1.5f), "",
							"", Material.MaterialEnum.Normal);
					}
				}
					break;

				// Manual handles use the same part number for the end, middle and other end
				// entries.
				case HandleTypeEnum.Manual:
				{
					string product = "GR.104.{0:00.000}";
					quote.AddProduct(1, BOM.Format(product, carriageWidth),
						"", color, Material.MaterialEnum.Normal);
					quote.AddProduct(
						sectionCount, BOM.Format(product, carriageWidth), "", color,
						Material.MaterialEnum.Normal);
					quote.AddProduct(
						1, BOM.Format(product, carriageWidth), "", color,
						Material.MaterialEnum.Normal);
				}
					break;
			}
		}

		/// <summary>
		/// One side member per section, 2.062 shorter than the section height.
		/// </summary>
		private static void CalculateSectionCentralSideMember(BOM quote, Section section)
		{
			double length = section.Height - 2.062;
			string color = section.Carriage.GetCarriageColor();

			quote.AddProduct(
				1,
				BOM.Format("GR.136.{0:000.000}", length),
				"",
				color,
				Material.MaterialEnum.Normal);
		}

		private void ConfigureBumpers()
		{
			GeneralOption.Bumper.Value = 1.0f;
		}

		/// <summary>
		/// Sets the carriage zone at positionX with its full width and length, then stacks the
		/// sections along Y from 0, each starting where the previous one ended; each section zone
		/// is moved right by the carriage's left space. Example: heights 96 and 48 give sections at
		/// Y 0 and 96.
		/// </summary>
		private static void ConfigureCarriage(Carriage carriage, float positionX)
		{
			carriage.Zone.X = positionX;
			carriage.Zone.Width = carriage.GetFullWidth();
			carriage.Zone.Height = carriage.GetCarriageLength2();
			carriage.Width = carriage.Zone.Width;
			carriage.Height = carriage.Zone.Height;
			float sectionY = 0.0f;
			foreach (Section section in carriage.Sections)
			{
				section.Zone = new RectangleF(positionX + carriage.GetLeftSpace(), sectionY,
					carriage.Width, section.GetHeight());
				section.Width = carriage.GetCarriageWidth();
				sectionY += section.GetHeight();
			}
		}

		private void ConfigureRails()
		{
			switch (RailCalculation)
			{
				case RailCalculationEnum.Default:
					ConfigureRailsDefault();
					break;
				case RailCalculationEnum.Minimum:
					ConfigureRailsMinimum();
					break;
			}
		}

		/// <summary>
		/// Up to 5 sections: one rail at the carriage length, plus one at 0 when there are 4 or 5
		/// sections. Six or more: rails at 0, at the end and at a center found by summing the first
		/// half of the section widths, with odd counts rounded up; 7 sections put the center after
		/// section 4.
		/// </summary>
		private void ConfigureRailsMinimum()
		{
			GenericCollection<float> sectionWidths = GeneralOption.CarriageLength.Value.GetSectionWidths();
			int sectionCount = sectionWidths.Count;
			float carriageLength = sectionWidths.Sum();

			Rails.Clear();
			if (sectionCount <= 5)
			{
				if (sectionCount >= 4)
				{
					AddRail(0.0f);
				}

				AddRail(carriageLength);
				return;
			}

			int columnCount = (int)Math.Round((decimal)sectionCount / 2, MidpointRounding.AwayFromZero);
			float centerDistance = sectionWidths.Take(columnCount)
				.Sum();

			AddRail(0.0f);
			AddRail(centerDistance);
			AddRail(carriageLength);
		}

		/// <summary>
		/// One rail at 0 and one after each section, at running totals of the widths; widths 96 and
		/// 96 give rails at 0, 96 and 192.
		/// </summary>
		private void ConfigureRailsDefault()
		{
			GenericCollection<float> sectionWidths = GeneralOption.CarriageLength.Value.GetSectionWidths();
			var position = 0.0f;
			Rails.Clear();
			AddRail(position);

			foreach (float sectionWidth in sectionWidths)
			{
				position += sectionWidth;
				AddRail(position);
			}
		}

		private void ConfigureRow(Row row, float positionX)
		{
			row.SetParent(this);
			if (row.IsAisle)
			{
				ConfigureRowAisle(row, positionX);
			}
			else
			{
				ConfigureRowCarriages(row, positionX);
			}
		}

		/// <summary>
		/// An aisle is as wide as its Width and as long as the carriage length, so it fills the
		/// strip between carriage rows.
		/// </summary>
		private void ConfigureRowAisle(Row row, float positionX)
		{
			row.Zone.X = positionX;
			row.Zone.Width = row.Width;
			row.Zone.Height = GetCarriageLength();
			row.Height = row.Zone.Height;
		}

		/// <summary>
		/// Only the row's first carriage is placed and sized; a row with no carriage keeps a zero
		/// width and height, so ConfigureRows places the next row at the same x.
		/// </summary>
		private static void ConfigureRowCarriages(Row row, float positionX)
		{
			row.Zone.X = positionX;
			row.Zone.Width = 0.0f;
			row.Zone.Height = 0.0f;
			Carriage carriage = row.Carriages.FirstOrDefault();
			if (carriage == null)
			{
				return;
			}

			ConfigureCarriage(carriage, positionX);

			row.Zone.Width += carriage.GetFullWidth();
			row.Zone.Height = Math.Max(row.Zone.Height, carriage.Zone.Height);
			row.Width = row.Zone.Width;
			row.Height = row.Zone.Height;
		}

		/// <summary>
		/// Rows are placed left to right, each starting where the previous row's zone ended.
		/// </summary>
		private void ConfigureRows()
		{
			var pointX = 0.0f;
			foreach (Row row in Rows)
			{
				ConfigureRow(row, pointX);
				pointX += row.Zone.Width;
			}
		}

		/// <summary>
		/// Counts aisles that are exactly 24 wide and adds only the missing ones; with 3 platform
		/// rows and one such aisle, 2 are added. Running it again adds nothing, because the added
		/// aisles are then counted too.
		/// </summary>
		private void ConfigureAislesForGreenWalk()
		{
			if (!AddGreenWalk)
			{
				return;
			}

			int countAisle24 = Rows.Where(x => x.IsAisle && x.Width == 24).Count();
			int aisleToAdd = GreenWalk.PlatformRowQuantiy - countAisle24;
			if (aisleToAdd <= 0)
			{
				return;
			}

			AddAisles(aisleToAdd, 24);
		}

		/// <summary>
		/// Uses the first section's elevation context. The shelving is drawn above the floor and
		/// carriage height inside a nested save, then the carriage and the front extras are drawn
		/// at floor level; with a speed deck, everything moves 38.61 right.
		/// </summary>
		protected virtual void DrawFrontViewCarriage(IGraphics2D drawer, Carriage carriage)
		{
			Tortatia.Products.Shared.ElevationContext elevationContext = GetElevationContext(
				carriage.Sections.First);

			float translateX = carriage.GetLeftSpace();
			if (AddSpeedDeck)
			{
				translateX += 38.61f;
			}

			drawer.Save();
			drawer.Translate(translateX, 0);
			drawer.Save();
			drawer.Translate(0, GetFloorHeight() + GetCarriageHeight());

			carriage.Shelving().DrawFront(drawer, elevationContext);
			drawer.Restore();

			DrawFrontCarriage(drawer, carriage);

			DrawElevationB_Extra(drawer, 0f, GetFloorHeight(), carriage.Sections.First);

			drawer.Restore();
		}

		protected void DrawFrontCarriageColumn(IGraphics2D drawer, Carriage carriage)
		{
			CreateColumn(carriage, FrontRearEnum.Front).DrawFront(new ExtensionDrawer(drawer, this));
		}

		/// <summary>
		/// The floor band is 1 thick, just below y = 0, across the full width.
		/// </summary>
		private void DrawFrontViewFloor(IGraphics2D drawer)
		{
			drawer.DrawRectangle(0, -1, Width, 1, Color.Black, Color.Black);
		}

		private void DrawFrontViewRails(IGraphics2D drawer)
		{
			drawer.DrawRectangle(0, 1.375f, Width, 0);
		}

		private void DrawFrontViewSystem(IGraphics2D drawer)
		{
			drawer.Save();
			if (DefaultOption.ShelfType == "AGRICULTURE4D.SHELF.INFINITYTRAY")
			{
				// The text is drawn only when a non-aisle row with a carriage and a section exists.
				Section section = ManagerRows.Rows.Where(x => !x.IsAisle).FirstOrDefault()?.Carriages
					.FirstOrDefault()?.Sections.FirstOrDefault();
				float width = ManagerRows.Rows.Sum(x => x.Width);
				if (section != null)
				{
					drawer.DrawText((width / 2f),
						(section.ShelvingHeight.Value + 10),
						"Frame braces for illustrative purposes only. Subject to change.");
				}
			}

			// Only carriages move the x offset, each by its own width; the offsets build up until
			// the outer Restore.
			foreach (Row row in Rows)
			{
				foreach (Carriage carriage in row.Carriages)
				{
					DrawFrontViewCarriage(drawer, carriage);
					drawer.Translate(carriage.Width, 0);
				}
			}

			drawer.Restore();
		}

		/// <summary>
		/// Draws the speed deck front, when loaded, 38.61 left and 0.5 down, without its own
		/// dimensions, so it sits in the space kept by the 38.61 shift in the front views.
		/// </summary>
		private void DrawFrontSpeedDeck(IGraphics2D drawer)
		{
			drawer.Save();
			ExtensionDrawer extensionDrawer = new ExtensionDrawer(drawer, this)
			{
				ShowDimensions = false,
			};
			drawer.Translate(-38.61f, -0.5f);

			SpeedDeck.Front2D?.Value?.Draw(extensionDrawer);

			drawer.Restore();
		}

		/// <summary>
		/// The carriage body is drawn at its zone X plus left space, while the selection marks are
		/// drawn after Restore using absolute zone coordinates.
		/// </summary>
		private void DrawLayoutCarriage(IGraphics2D drawer, Carriage carriage)
		{
			drawer.Save();
			drawer.Translate(carriage.Zone.X + carriage.GetLeftSpace(), 0);

			DrawLayoutCarriageDirect(drawer, carriage);

			drawer.Restore();
			DrawLayoutCarriageSelected(drawer, carriage);
		}

		/// <summary>
		/// Walks the rows in order, skipping aisles; it returns true only when the first non-aisle
		/// row has the same index as the given row, and false when there is no non-aisle row.
		/// </summary>
		private bool IsFirstRowMobile(Row row)
		{
			// Get current row index.
			var rowIndex = row.GetRowIndex();

			// First row with the same index is not an aisle, otherwise an aisle is found. 
			foreach (Row currentRow in row.GetRowCollection())
			{
				if (!currentRow.IsAisle && currentRow.GetRowIndex() == rowIndex)
				{
					return true;
				}

				if (!currentRow.IsAisle)
				{
					return false;
				}
			}

			return false;
		}

		private void DrawLayoutCarriageDirect(IGraphics2D drawer, Carriage carriage)
		{
			DrawLayoutCarriageTrolleys(drawer, carriage);
			DrawLayoutCarriageShelving(drawer, carriage);
			DrawLayoutCarriageFront(drawer, carriage);

			// With DualAccess, the front parts are drawn again at the far corner, turned 180
			// degrees, so they appear at the rear end.
			if (DualAccess)
			{
				drawer.DrawAt(carriage.GetCarriageWidth(), carriage.GetCarriageLengthInches(), 180,
					a => DrawLayoutCarriageFront(a, carriage));
			}
		}

		protected virtual void DrawLayoutCarriageFront(IGraphics2D drawer, Carriage carriage)
		{
			switch (HandleType)
			{
				case HandleTypeEnum.SafeCrank:
					DrawLayoutCarriageFrontPlate(drawer, carriage);
					DrawLayoutCarriageFrontHandle(drawer, carriage);
					break;
				case HandleTypeEnum.Manual:
					DrawLayoutCarriageFrontPlateManual(drawer, carriage);
					break;
			}
		}

		protected static void DrawLayoutCarriageFrontHandle(IGraphics2D drawer, Carriage carriage)
		{
			float carriageWidth = carriage.GetCarriageWidth();
			HandleSafeCrank handle = new HandleSafeCrank();
			drawer.Save();
			drawer.Translate(carriageWidth - 17f, -4.125f);
			handle.DrawLayout(drawer);
			drawer.Restore();
		}

		protected void DrawLayoutCarriageFrontPlate(IGraphics2D drawer, Carriage carriage)
		{
			CreatePlate(carriage).Draw(new ExtensionDrawer(drawer, this));
		}

		/// <summary>
		/// The 48 wide layout drawable is stretched to the carriage width and moved 5.3747 forward,
		/// with no parametric actions.
		/// </summary>
		protected void DrawLayoutCarriageFrontPlateManual(IGraphics2D drawer, Carriage carriage)
		{
			const float manualHandleSize = 48f;
			drawer.Save();
			drawer.Translate(0, -5.3747f);
			ParametricDrawable drawable = new ParametricDrawable()
			{
				Original = new SizeF(manualHandleSize, 0), Drawable = Components.ManualHandle.Layout
			};
			drawable.Draw(drawer, new SizeF(carriage.GetCarriageWidth(), 0),
				new Dictionary<string, Action>());
			drawer.Restore();
		}

		/// <summary>
		/// Draws a trolley at the start and one after each section, so a carriage has
		/// Sections.Count + 1 trolleys, the same count as in RenderCarrier.
		/// </summary>
		private static void DrawLayoutCarriageTrolleys(IGraphics2D drawer, Carriage carriage)
		{
			drawer.Save();

			DrawLayoutCarriageTrolley(drawer, carriage);
			foreach (Section section in carriage.Sections)
			{
				drawer.Translate(0, section.Height);
				DrawLayoutCarriageTrolley(drawer, carriage);
			}

			drawer.Restore();
		}

		/// <summary>
		/// Each trolley is centered on the current Y by moving back half its depth, and its bumpers
		/// are drawn at that Y.
		/// </summary>
		private static void DrawLayoutCarriageTrolley(IGraphics2D drawer, Carriage carriage)
		{
			float carriageWidth = carriage.GetCarriageWidth();

			drawer.Save();
			drawer.Translate(0, -TrolleyDepth / 2);
			drawer.DrawRectangle(0, 0, carriageWidth, TrolleyDepth);
			drawer.Restore();

			drawer.Save();
			DrawLayoutCarriageBumpers(drawer, carriage);
			drawer.Restore();
		}

		/// <summary>
		/// Bumpers are bands 2 thick, centered on the trolley line; the left one ends at 0 and
		/// extends left by its size, and the right one starts at the carriage width.
		/// </summary>
		private static void DrawLayoutCarriageBumpers(IGraphics2D drawer, Carriage carriage)
		{
			float width = carriage.GetCarriageWidth();
			drawer.DrawRectangle(
				-(double)carriage.BumperLeft.Value,
				-1,
				(double)carriage.BumperLeft.Value,
				2,
				Color.Black,
				Color.Black);
			drawer.DrawRectangle(
				width,
				-1,
				(double)carriage.BumperRight.Value,
				2,
				Color.Black,
				Color.Black);
		}

		private static void DrawLayoutCarriageSelected(
			IGraphics2D drawer,
			Carriage carriage)
		{
			carriage.DrawSelected(drawer, carriage.Zone.X, carriage.Zone.Y);
			foreach (Section section in carriage.Sections)
			{
				RectangleF zone = section.Zone;
				section.DrawSelected(drawer, zone.X, zone.Y);
			}
		}

		private static void DrawLayoutCarriageShelving(
			IGraphics2D drawer,
			Carriage carriage)
		{
			carriage.Shelving().DrawLayout(drawer, carriage);
		}

		/// <summary>
		/// The full-length dimension starts ahead of the carriages by the shelving extra plus the
		/// handle room (7.376 when any mobile carriage exists, else 2.125), and runs to the
		/// shelving extra past the far end; it is drawn at offset -40.
		/// </summary>
		private void DrawLayoutDimensionCarriageLength(IGraphics2D drawer)
		{
			float offset = Shelving().GetExtraFrontBack();
			offset += GetMobileCarriages().Count() > 0 ? HandleDistance : 2.125f;
			float backOffset = Shelving().GetExtraFrontBack();

			Dimension2D dimension = GetAnnotationManager().Annotations().DimFullLength;
			float offsetX = -40;
			dimension.DrawVertical(
				drawer,
				new PointF(0, -offset),
				GetCarriageLength() + offset + backOffset,
				offsetX,
				0);
		}

		/// <summary>
		/// Dimensions only the front room, from -offset to 0, through the middle of the first
		/// carriage; without carriages it is drawn at x = 0.
		/// </summary>
		private void DrawLayoutDimensionFront(IGraphics2D drawer)
		{
			float offset = Shelving().GetExtraFrontBack();
			offset += GetMobileCarriages().Count() > 0 ? HandleDistance : 2.125f;

			Dimension2D dimension = GetAnnotationManager().Annotations().DimHandleLength;
			Carriage firstCarriage = GetAllCarriages().FirstOrDefault();
			float middleX = firstCarriage == null
				? 0
				: firstCarriage.Zone.X + (firstCarriage.Zone.Width / 2.0f);
			PointF pt = new PointF(middleX, -offset);

			dimension.DrawVertical(
				drawer,
				pt,
				offset,
				-middleX - 10,
				0);
		}

		private void DrawLayoutDimensions(IGraphics2D drawer)
		{
			DrawLayoutDimensionWidth(drawer);
			DrawLayoutDimensionShelvingLength(drawer);
			DrawLayoutDimensionCarriageLength(drawer);
			DrawLayoutDimensionFront(drawer);
		}

		private void DrawLayoutDimensionShelvingLength(IGraphics2D drawer)
		{
			Dimension2D dimension = GetAnnotationManager().Annotations().DimCarriageLength;
			float offsetX = -12.5f;

			dimension.DrawVertical(
				drawer,
				new PointF(0, 0),
				GetCarriageLength(),
				offsetX,
				0);
		}

		private void DrawLayoutDimensionWidth(IGraphics2D drawer)
		{
			GetAnnotationManager().Annotations().DimFullWidth.DrawHorizonal(
				drawer,
				new PointF(
					Zone.X,
					GetCarriageLength()),
				Width,
				25);
		}

		private void DrawLayoutRow(IGraphics2D drawer, Row row)
		{
			if (row.IsAisle)
			{
				DrawLayoutRowAisle(drawer, row);
			}
			else
			{
				DrawLayoutRowCarriages(drawer, row);
			}

			row.DrawSelected(drawer, 0, 0);
		}

		/// <summary>
		/// An aisle is dimensioned by its own width from the top-left of its zone.
		/// </summary>
		private static void DrawLayoutRowAisle(IGraphics2D drawer, Row row)
		{
			Dimension2D dimension = row.GetDimensionWidth();

			PointF pt = row.Zone.TopLeft;
			dimension.DrawHorizonal(
				drawer,
				pt,
				row.Width,
				15);
		}

		/// <summary>
		/// The row is dimensioned by its first carriage's width, starting after that carriage's
		/// left space; an empty row gets no dimension.
		/// </summary>
		private static void DrawLayoutRowCarriageDimension(IGraphics2D drawer, Row row)
		{
			Carriage carriage = row.Carriages.First;
			if (carriage == null)
			{
				return;
			}

			Dimension2D dimension = row.GetDimensionWidth();

			PointF pt = carriage.Zone.TopLeft;
			pt.X += carriage.GetLeftSpace();
			dimension.DrawHorizonal(
				drawer,
				pt,
				carriage.GetCarriageWidth(),
				15);
		}

		private void DrawLayoutRowCarriages(IGraphics2D drawer, Row row)
		{
			foreach (Carriage carriage in row.Carriages)
			{
				DrawLayoutCarriage(drawer, carriage);
			}

			DrawLayoutRowCarriageDimension(drawer, row);
		}

		private void DrawLayoutSpeedDeck(IGraphics2D drawer)
		{
			drawer.Save();

			ExtensionDrawer extensionDrawer = new ExtensionDrawer(drawer, this)
			{
				ShowDimensions = false,
			};
			drawer.Rotate(-90);
			drawer.Translate(-150, -35);

			SpeedDeck.Layout2D?.Value?.Draw(extensionDrawer);

			drawer.Restore();
		}

		/// <summary>
		/// The speed deck is drawn first, so the rows are drawn over it.
		/// </summary>
		private void DrawLayoutRows(IGraphics2D drawer)
		{
			DrawLayoutSpeedDeckOnSystem(drawer);

			foreach (Row row in Rows)
			{
				DrawLayoutRow(drawer, row);
			}
		}

		/// <summary>
		/// Finds the first aisle at least 36 wide. When a carriage follows that aisle, the deck
		/// goes at that carriage's zone corner unmirrored; otherwise it goes at the right edge of
		/// the last carriage before the aisle, mirrored with scale -1. With no such aisle, or no
		/// carriage on either side, it stays at the origin unmirrored.
		/// </summary>
		private (float x, float y, float scale) GetSpeedDeckOrientation()
		{
			IEnumerable<Row> rows = GetAllRows();
			Row aisle = GetAllAisles().Where(x => x.Width >= 36).FirstOrDefault();

			if (aisle == null)
			{
				return (0, 0, 1);
			}

			Carriage carriagePrev = rows.TakeWhile(x => x != aisle)
				.SelectMany(x => x.Carriages)
				.LastOrDefault();

			Carriage carriageNext = rows.SkipWhile(x => x != aisle)
				.Skip(1)
				.SelectMany(x => x.Carriages)
				.FirstOrDefault();

			if (carriageNext != null)
			{
				return (carriageNext.Zone.X, carriageNext.Zone.Y, 1);
			}

			if (carriagePrev != null)
			{
				return (carriagePrev.Zone.X + carriagePrev.Zone.Width, 0, -1);
			}

			return (0, 0, 1);
		}

		private void DrawLayoutSpeedDeckOnSystem(IGraphics2D drawer)
		{
			if (!AddSpeedDeck)
			{
				return;
			}

			(float x, float y, float scale) = GetSpeedDeckOrientation();
			drawer.Save();
			drawer.Translate(x, y);
			drawer.Scale(scale, 1);
			DrawLayoutSpeedDeck(drawer);
			drawer.Restore();
		}

		/// <summary>
		/// Drawn only when GeneralOption.Shelving is an empty string, as large rotated text at the
		/// center of the zone.
		/// </summary>
		private void DrawLayoutWarning(IGraphics2D drawer)
		{
			if (GeneralOption.Shelving != "")
			{
				return;
			}

			drawer.Save();
			drawer.TextHeight = 15.0f;
			drawer.SetTextColor(Color.FromArgb(100, Color.Red));
			drawer.Translate(Zone.Width / 2.0f, Zone.Height / 2.0f);
			drawer.Rotate(45);
			drawer.IsTextRotated = true;
			drawer.DrawText(0, 0, "Racking not Included");
			drawer.IsTextRotated = false;
			drawer.Restore();
		}

		private void DrawSideSectionRail(IGraphics2D drawer)
		{
			float totalHeight = GetFalseFloorHeight();

			drawer.Save();

			drawer.DrawRectangle(-2, 0, 4, totalHeight, Color.Black, Color.Black);
			drawer.Restore();
		}

		/// <summary>
		/// The rail is drawn up to the false floor height and the wheel on top of it, with a height
		/// of GetWheelsGapHeight.
		/// </summary>
		private void DrawSideSectionRailAndWheel(IGraphics2D drawer)
		{
			drawer.Save();

			DrawSideSectionRail(drawer);
			drawer.Translate(0, GetFalseFloorHeight());
			DrawSideSectionWheel(drawer);

			drawer.Restore();
		}

		private void DrawSideSectionWheel(IGraphics2D drawer)
		{
			float diameter = GetWheelsGapHeight();

			drawer.Save();

			drawer.DrawRectangle(-1, 0, 2, diameter, Color.Black, Color.White);

			drawer.Restore();
		}

		protected static ElevationContext GetElevationContext(Section section)
		{
			return new Tortatia.Products.Shared.SectionElevationContext(section);
		}

		/// <summary>
		/// Runs a full elevation drawing into a BoundsGraphics2D and returns the area covered, so
		/// the size follows whatever DrawElevation draws.
		/// </summary>
		public override RectangleF GetElevationSize(Section section)
		{
			BoundsGraphics2D graphics2D = new BoundsGraphics2D(true, 3.25f);
			DrawElevation(graphics2D, GetElevationContext(section));
			return graphics2D.GetBounds();
		}

		/// <summary>
		/// Draws carrier, shelving and front parts; with DualAccess, the front parts are drawn
		/// again at the far corner, turned 180 degrees about Z, as the rear.
		/// </summary>
		private void RenderCarriage(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			RenderCarrier(drawer, carriage);
			RenderShelving(drawer, carriage);
			RenderFront(drawer, carriage, FrontRearEnum.Front);

			if (DualAccess)
			{
				float carriageWidth = carriage.GetCarriageWidth();
				float carriageLength = carriage.GetCarriageLengthInches();
				drawer.DrawAt(
					carriageWidth, carriageLength, 0.0, 0.0, 0.0, 180.0,
					a => RenderFront(a, carriage, FrontRearEnum.Rear));
			}
			drawer.Restore();
		}

		/// <summary>
		/// The trolley box starts at z 0.313 and is 3.75 high; bumpers are drawn out from each end,
		/// with the left one turned -90 and the right one +90 about Y, and wheels sit 6.25 in from
		/// each end.
		/// </summary>
		private static void RenderCarrierTrolley(IDrawer3D drawer, Carriage carriage)
		{
			float width = carriage.GetCarriageWidth();

			drawer.Save();
			drawer.Translate(0, -TrolleyDepth / 2, 0.313);
			drawer.DrawCube(0, 0, 0,
				width, TrolleyDepth, 3.75);
			drawer.Restore();

			RenderBumper(drawer, 0, 0, 2,
				0, -90, 0, carriage.BumperLeft.Value);

			RenderBumper(drawer, width, 0, 2,
				0, 90, 0, carriage.BumperRight.Value);

			RenderWheel(drawer, 6.25);
			RenderWheel(drawer, width - 6.25);
		}

		private static void RenderBumper(
			IDrawer3D drawer, double x, double y, double z,
			double xrot, double yrot, double zrot,
			double bumperSize)
		{
			// A zero-size bumper is skipped, so carriages without a bumper on one side draw
			// nothing there.
			if (bumperSize.AlmostZero())
			{
				return;
			}

			drawer.Save();
			drawer.SetMaterial(GetBumperMaterial());
			drawer.SetOrigin(x, y, z, xrot, yrot, zrot);
			drawer.DrawCylinder(-1.25f, -1.25f, 0,
				2.5f, 2.5f, (float)bumperSize);
			drawer.Restore();
		}

		private static Material3D GetBumperMaterial()
		{
			return Tortatia.MoMoney.ColorChart.Black.Material3D;
		}

		private static void RenderWheel(IDrawer3D drawer, double x)
		{
			drawer.Save();
			drawer.SetMaterial(GetWheelMaterial());
			drawer.Translate(x, 0, 0);
			drawer.Translate(0, 1, 1.75);
			drawer.Rotate(90, 1, 0, 0);
			drawer.DrawCylinder(-1.9505f, -1.9505f, 0, 3.901f, 3.901f, 2);
			drawer.Restore();
		}

		private static Material3D GetWheelMaterial()
		{
			return Tortatia.MoMoney.ColorChart.Black.Material3D;
		}

		/// <summary>
		/// For each section it draws a trolley, a link and a shaft, then moves one section length
		/// along Y; the last trolley closes the far end, giving Sections.Count + 1 trolleys.
		/// </summary>
		protected virtual void RenderCarrier(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			foreach (Section section in carriage.Sections)
			{
				RenderCarrierTrolley(drawer, carriage);
				RenderCarrierLink(drawer, carriage, section);
				RenderCarrierShaft(drawer, carriage, section);
				drawer.Translate(0, section.Height, 0);
			}

			RenderCarrierTrolley(drawer, carriage);

			drawer.Restore();
		}

		/// <summary>
		/// A 6 wide, 1.5 thick link centered on the carriage, starting half a trolley depth into
		/// the section and shortened by one trolley depth, so it spans the gap between trolleys: a
		/// 96 section gives 91.75.
		/// </summary>
		private static void RenderCarrierLink(
			IDrawer3D drawer,
			Carriage carriage,
			Section section)
		{
			float width = carriage.GetCarriageWidth();
			float sectionHeight = section.Height - TrolleyDepth;

			drawer.Save();
			drawer.Translate(width / 2 - 3d, TrolleyDepth / 2, 2.5);
			drawer.DrawCube(0, 0, 0,
				6, sectionHeight, 1.5);
			drawer.Restore();
		}

		/// <summary>
		/// The shaft lines up with the right wheel, 6.25 in from the right end; it spans the full
		/// section length and is turned about X to run along Y.
		/// </summary>
		private static void RenderCarrierShaft(
			IDrawer3D drawer,
			Carriage carriage,
			Section section)
		{
			float width = carriage.GetCarriageWidth();
			float sectionHeight = section.Height;

			drawer.Save();
			drawer.Translate(width - 6.25, sectionHeight, 1.75);
			drawer.Rotate(90, 1, 0, 0);
			drawer.DrawCylinder(-0.6585f, -0.6585f, 0, 1.317f, 1.317f, sectionHeight);
			drawer.Restore();
		}

		protected virtual void RenderFront(IDrawer3D drawer, Carriage carriage, FrontRearEnum frontRear)
		{
			switch (HandleType)
			{
				case HandleTypeEnum.SafeCrank:
					RenderFrontColumn(drawer, carriage, frontRear);
					RenderFrontPlate(drawer, carriage);
					RenderFrontHandle(drawer, carriage);
					break;
				case HandleTypeEnum.Manual:
					RenderFrontPlateManual(drawer, carriage);
					RenderFrontHandleManual(drawer, carriage);
					break;
			}
		}

		/// <summary>
		/// A null handle color falls back to black; the handle sits 17 in from the right end,
		/// matching the 2D front and layout views.
		/// </summary>
		protected static void RenderFrontHandle(
			IDrawer3D drawer,
			Carriage carriage)
		{
			float width = carriage.GetCarriageWidth();
			HandleSafeCrank handle = new HandleSafeCrank();
			string colorName = carriage.HandleOption.Value.Color ?? Tortatia.MoMoney.ColorChart.Black.Name;

			drawer.Save();
			drawer.SetOrigin(width - 17f, -4, 41.319f, 90, 0, 0);
			handle.Render(drawer, Tortatia.MoMoney.ColorChart.GetMaterial(colorName));
			drawer.Restore();
		}

		protected static void RenderFrontHandleManual(
			IDrawer3D drawer,
			Carriage carriage)
		{
			float width = carriage.GetCarriageWidth();
			float manualHandleWidth = 9.5f;

			drawer.Save();
			drawer.SetOrigin(width / 2.0f + manualHandleWidth / 2.0f, -4.25f, ManualHandle.CenterLocationZ, 0f, 0f, 90f);
			ManualHandle.Handle?.Render(drawer);
			drawer.Restore();
		}

		protected void RenderFrontPlate(IDrawer3D drawer, Carriage carriage)
		{
			CreatePlate(carriage).Render(drawer);
		}

		protected void RenderFrontPlateManual(IDrawer3D drawer, Carriage carriage)
		{
			float width = carriage.GetCarriageWidth();
			float originalSize = 48f;
			float widthRatio = width / originalSize;

			// Ok then this sure is a hack. I'm going to scale a 48x48 panel and scale it to match the width of
			// the carriage.
			drawer.Save();
			drawer.SetOrigin(width / 2.0f, -2, 42.388f, 270, 0, 0);
			drawer.Scale(widthRatio, 1, 1);
			Components.ManualHandle.Plate?.Render(drawer);
			drawer.Restore();
		}

		protected void RenderFrontColumn(IDrawer3D drawer, Carriage carriage, FrontRearEnum frontRear)
		{
			CreateColumn(carriage, frontRear).Render(drawer);
		}

		/// <summary>
		/// Shelving is raised by 0.313 plus the carriage height, 4.063 in total, which is the top
		/// of the 3.75 tall trolley box that starts at z 0.313.
		/// </summary>
		protected virtual void RenderShelving(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			drawer.Translate(0, 0, 0.313f + GetCarriageHeight());
			carriage.RenderShelving(drawer);
			drawer.Restore();
		}

		/// <summary>
		/// The check uses the option's length in feet, so anything over 50 is reported.
		/// </summary>
		protected void ValidateCarriageLength()
		{
			if (GeneralOption.CarriageLength.Value.FeetLength > 50.0f)
			{
				AddError("GREENRAK cannot be longer than 50'");
			}
		}

		/// <summary>
		/// Only the INFINITYTRAY shelf type checks sections, and only on mobile carriages.
		/// </summary>
		protected void ValidateSectionsLength()
		{
			if (DefaultOption.ShelfType == "AGRICULTURE4D.SHELF.INFINITYTRAY")
			{
				foreach (Carriage carriage in GetMobileCarriages())
				{
					AgricultureInfinityTray.ValidateSections(carriage);
				}
			}
		}

		/// <summary>
		/// Measures from the top of the carriage plus the shelving base offset up to the elevation
		/// height, with its text at half the elevation height.
		/// </summary>
		protected override Dimension2D CreateSideDimensionsHeightFromCarriage(
			float x,
			float offsetX,
			Section section)
		{
			float floorHeight = GetFloorHeight();
			float carriageHeight = GetCarriageHeight();
			float elevationHeight = GetElevationHeight(section);
			AbstractShelving shelving = Shelving();
			Dimension2D dimension = new Dimension2D
			{
				eDimension = Dimension2D.EnumDimension.Vertical,
			};
			dimension.PtA.Create(x, floorHeight + carriageHeight + shelving.GetBaseOffset());
			dimension.PtB.Create(x, elevationHeight);
			dimension.PtText.Create(x + offsetX, elevationHeight / 2);
			return dimension;
		}

		/// <summary>
		/// Measures from the floor height; its text is 5 lower than the carriage-based one.
		/// </summary>
		protected override Dimension2D CreateSideDimensionsHeightFromFalseFloor(
			float x,
			float offsetX,
			Section section)
		{
			float floorHeight = GetFloorHeight();
			float elevationHeight = GetElevationHeight(section);
			Dimension2D dimension = new Dimension2D
			{
				eDimension = Dimension2D.EnumDimension.Vertical,
			};
			dimension.PtA.Create(x, floorHeight);
			dimension.PtB.Create(x, elevationHeight);
			dimension.PtText.Create(x + offsetX, elevationHeight / 2 - 5);
			return dimension;
		}

		/// <summary>
		/// Measures from 0; its text is 10 lower than half the elevation height.
		/// </summary>
		protected override Dimension2D CreateSideDimensionsHeightFromFloor(
			float x,
			float offsetX,
			Section section)
		{
			float elevationHeight = GetElevationHeight(section);
			Dimension2D dimension = new Dimension2D
			{
				eDimension = Dimension2D.EnumDimension.Vertical,
			};
			dimension.PtA.Create(x, 0);
			dimension.PtB.Create(x, elevationHeight);
			dimension.PtText.Create(x + offsetX, elevationHeight / 2 - 10);
			return dimension;
		}

		/// <summary>
		/// Takes whichever is higher: the top of the shelving above floor and carriage, or the top
		/// of the section's panel above the floor; a missing panel counts as 0 height.
		/// </summary>
		private float GetElevationHeight(Section section)
		{
			Carriage carriage = section.Carriage;
			AbstractShelving shelving = carriage.Shelving();
			float floorHeight = GetFloorHeight();
			float carriageHeight = carriage.CarriageHeight();
			float shelvingHeight = shelving.GetSectionShelvingHeight(section);
			float panelHeight = section.GetPanel()?.Height ?? 0;

			return MathService.Max(floorHeight + carriageHeight + shelvingHeight, floorHeight + panelHeight);
		}

		/// <summary>
		/// Both the drawing and the quoting use this column, so its handle type, front or rear
		/// side, width and color stay in step across views and the BOM; subclasses can override it.
		/// </summary>
		protected virtual global::MoDraw.Product CreateColumn(Carriage carriage, FrontRearEnum frontRear)
		{
			return new Column()
			{
				HandleType = HandleType,
				FrontRear = frontRear,
				Width = carriage.GetCarriageWidth(),
				Color = carriage.GetShelvingColor(),
			};
		}

		protected virtual global::MoDraw.Product CreatePlate(Carriage carriage)
		{
			return new Plate()
			{
				Width = carriage.GetCarriageWidth(),
				Color = carriage.GetShelvingColor()
			};
		}

		public override void SetDefaultShelfOption(Shelf shelf)
		{
			// Set top rack option.
			if (shelf.IsTop)
			{
				// Top shelves copy the twelve options below from TopShelfOptions; this includes
				// the pot option checked in the constructor.
				shelf.LabelHolderOption.Copy(TopShelfOptions.LabelHolderOption);
				shelf.ReferenceShelfOption.Copy(TopShelfOptions.ReferenceShelfOption);
				shelf.BookSupportOption.Copy(TopShelfOptions.BookSupportOption);
				shelf.WireBookSupportOption.Copy(TopShelfOptions.WireBookSupportOption);
				shelf.DividerOption.Copy(TopShelfOptions.DividerOption);
				shelf.FrontStopOption.Copy(TopShelfOptions.FrontStopOption);
				shelf.CenterBackStopOption.Copy(TopShelfOptions.CenterBackStopOption);
				shelf.LightingOption.Copy(TopShelfOptions.LightingOption);
				shelf.PotOption.Copy(TopShelfOptions.PotOption);
				shelf.PlantOption.Copy(TopShelfOptions.PlantOption);
				shelf.WireMeshDeckingOption.Copy(TopShelfOptions.WireMeshDeckingOption);
				shelf.DropPanelOption.Copy(TopShelfOptions.DropPanelOption);
			}
			else
			{
				// Set default shelf option.
				base.SetDefaultShelfOption(shelf);
			}
		}

		public override string GetShelfEditorTitle()
		{
			return Globalization.SysString("Beam Properties");
		}

		public override string GetShelfPositionTitle()
		{
			return Globalization.SysString("Beam Position");
		}

		public override string GetShelfTypeTitle()
		{
			return Globalization.SysString("Beam Type");
		}

		public override string GetShelfSupportTitle()
		{
			return Globalization.SysString("Beam Support");
		}

		public override string GetShelfSideTitle()
		{
			return Globalization.SysString("Beam Side");
		}

		/// <summary>
		/// TopMounted rails offer Default and Minimum; every other rail type offers only Default.
		/// </summary>
		public static IList<Choice<RailCalculationEnum>> GetRailCalculations(RailTypeEnum railType)
		{
			if (railType == RailTypeEnum.TopMounted)
			{
				return new[]
				{
					new Choice<RailCalculationEnum>(RailCalculationEnum.Default, "Default"),
					new Choice<RailCalculationEnum>(RailCalculationEnum.Minimum, "Minimum"),
				};
			}

			return new[]
			{
				new Choice<RailCalculationEnum>(RailCalculationEnum.Default, "Default"),
			};
		}

		/// <summary>
		/// Returns fixed collision sizes per handle type; any other value gives zeros.
		/// </summary>
		public (float offset1, float withColumn1) GetVerticalHandleCollision()
		{
			switch (HandleType)
			{
				// Warning hardcoded
				case HandleTypeEnum.SafeCrank:
					return (22f, 42f);
				case HandleTypeEnum.Manual:
					return (28f, 42f);
				default:
					return (0f, 0f);
			}
		}

		/// <summary>
		/// SafeCrank needs 15; Manual and any other value use 6.
		/// </summary>
		public float GetHorizontalColumnCollision()
		{
			switch (HandleType)
			{
				case HandleTypeEnum.SafeCrank:
					return 15f;
				case HandleTypeEnum.Manual:
					return 6f;
				default:
					return 6f;
			}
		}
	}
}
