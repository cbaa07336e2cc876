/*
 * Models a rail-mounted mobile carriage system. It lays out rows, carriages and rails, draws plan,
 * front, side and 3D views, checks sizes and lists parts into a BOM quote. Configure is the hub:
 * it sets colours, rebuilds the rail list from the carriage section widths, sizes the grout,
 * places rows left to right and stacks sections inside each carriage. Most drawing and rendering
 * entry points call Configure first, so they read fresh zones. Calculate reads the rails and zones
 * left by the last Configure, and many part counts are multiples of the rail count. When loop air
 * is enabled, Build moves default shelves upward before configuring, until they clear the tie-bar
 * windows and each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.Utilities;
using Tortatia.LoadComputation;
using Tortatia.Products.GrowNRoll.Components;
using ProductsNET;
using Utils.Core;
using MoDraw;
using Foundation.Data;
using Foundation.Drawing3D;
using Foundation.Canvas;
using Tortatia.Products.LoopAirs;
using Tortatia.Objects;
using Foundation.Windows;
using LoopAir = Tortatia.Products.LoopAirs.LoopAir;
using DialogResult = System.Windows.Forms.DialogResult;
using Color = System.Drawing.Color;

namespace Tortatia.Products.GrowNRoll
{
	public class GrowNRoll16System : GenericSystem, IProduct, ILoadComputation, IRails
	{
		/// <summary>
		/// Trolley positions along a carriage. GetTrolleyTypes yields one Starter, Adders between
		/// sections, and one Ender or EnderDualAccess at the far end.
		/// </summary>
		public enum TrolleyType
		{
			Starter = 0,
			Adder = 1,
			Ender = 2,
			EnderDualAccess = 3
		}

		/// <summary>
		/// Standard has the same value as BlackProw, so comparisons and switches cannot tell the
		/// two apart.
		/// </summary>
		public enum HandleTypeEnum
		{
			BlackProw = 0,
			SafeCrank = 1,
			// The standard handle of the line.
			Standard = BlackProw
		}

		/// <summary>
		/// GetFalseFloorHeight and HasSeismicRails branch on these values.
		/// </summary>
		public enum RailTypeEnum
		{
			TopMounted = 0,
			Grooved = 1,
			Seismic = 2
		}

		public const string Title = "GROW&ROLL 8MA";

		public const string Name = "GrowNRoll16"; // Should not change for compatibility

		/// <summary>
		/// Grout quantities. ConfigureGrout fills its settings and Calculate adds it to the quote.
		/// </summary>
		protected readonly Grout Grout = new Grout();

		/// <summary>
		/// Rebuilt by ConfigureRails on every Configure, with one more rail than there are section
		/// widths. Bumpers, trolleys, plates and grout are counted from its Count.
		/// </summary>
		protected readonly ProductList<GrowNRollRail> Rails = new ProductList<GrowNRollRail>();

		/// <summary>
		/// Defaults to SafeCrank. MechanicalHandle and CalculateCarriageHandle read it to choose
		/// the drawn and quoted handle.
		/// </summary>
		public Data<HandleTypeEnum> HandleType = new Data<HandleTypeEnum>(HandleTypeEnum.SafeCrank);
		public Data<string> HandleColor = new Data<string>(ColorChart.Black.Name);
		/// <summary>
		/// When true, ConfigureGrout marks the grout as not included.
		/// </summary>
		public Data<bool> NoGrout = new Data<bool>(false);
		/// <summary>
		/// Build copies this into GeneralOption.Tops and picks a split canopy top when true, or
		/// none when false.
		/// </summary>
		public Data<bool> HasTops = new Data<bool>(true);
		public Data<RailTypeEnum> RailType = new Data<RailTypeEnum>(RailTypeEnum.Grooved);

		/// <summary>
		/// Copied into StoredObjects.Show3D only for the length of a Render call.
		/// </summary>
		public Data<bool> Show3DStoredObjects = new Data<bool>(true);
		public Data<bool> ShowRacking3D = new Data<bool>(true);
		public Data<bool> ShowRackingNotIncluded = new Data<bool>(true);

		/// <summary>
		/// Holds the loop air enabled flag and fan settings. When enabled, Build shifts shelves,
		/// and the renders and elevations add loop air parts.
		/// </summary>
		public LoopAirOptions LoopAirOpt = new LoopAirOptions();

		/// <summary>
		/// Each get returns a new empty list, so the system reports no child products.
		/// </summary>
		public IEnumerable<IProduct> Children
		{
			get { return new List<IProduct>(); }
		}

		/// <summary>
		/// Column sizes shared by the plan, front view and 3D column. ColumnOffset plus ColumnDepth
		/// is how far the column stands in front of the carriage line in plan and 3D.
		/// </summary>
		private const float ColumnWidth = 12.875f;
		private const float ColumnHeight = 47.75f;
		private const float ColumnDepth = 3.61f;
		private const float ColumnOffset = 0.66f;

		/// <summary>
		/// Label sizes used both for front view pictures and 3D labels on the column.
		/// </summary>
		private const float TortatiaLabelWidth = 12;
		private const float TortatiaLabelHeight = 3;
		private const float GrowRakLabelWidth = 19;
		private const float GrowRakLabelHeight = 3;

		public bool HasBlackProw
		{
			get { return HandleType.Value == HandleTypeEnum.BlackProw; }
		}

		public bool HasSafeCrack
		{
			get { return HandleType.Value == HandleTypeEnum.SafeCrank; }
		}

		/// <summary>
		/// HandleHeight places the handle above the column base in front view and 3D. HandleDepth
		/// and FrontBumperDepth add to the carriage footprint in GetCarriageZone and in the layout
		/// dimensions.
		/// </summary>
		private const float HandleHeight = 39.5f;
		private const float HandleDepth = 4.375f;
		private const float BottomHandleHeight = 33.5f;
		private const float FrontBumperDepth = 4f;
		private const float CarriageHeight = 4.125f;

		/// <summary>
		/// BlackProw gives the BlackProw handle. Any other value, SafeCrank included, gives the
		/// SafeCrank handle.
		/// </summary>
		private HandleAbstract MechanicalHandle
		{
			get { return HasBlackProw ? (HandleAbstract)HandleCollection.BlackProw : HandleCollection.SafeCrank; }
		}

		/// <summary>
		/// Pots are turned on by default for both ordinary and top shelves.
		/// </summary>
		public GrowNRoll16System()
		{
			DefaultOption.PotOption.Checked = true;
			TopShelfOptions.PotOption.Checked = true;
		}

		public override void AddRows()
		{
			// Counts start at zero, so confirming the dialog without edits adds nothing.
			AddingRowsView view = new AddingRowsView
			{
				CountDoubleFaceMobile = { Value = 0 },
				CountSingleFaceMobile = { Value = 0 },
				CountDoubleFaceFixed = { Value = 0 },
				CountSingleFaceFixed = { Value = 0 },
				AisleCount = { Value = 0 }
			};
			view.DisableFixes();
			// Cancelling leaves the rows unchanged.
			if (!ConfirmationView.ShowWindow("Add New Rows", view, 300, 200))
			{
				return;
			}
			// Each count is paired with its double face and mobile flags. Aisles are added last,
			// with the width chosen in the dialog.
			AddCarriages(view.CountDoubleFaceMobile.Value, true, true);
			AddCarriages(view.CountSingleFaceMobile.Value, false, true);
			AddCarriages(view.CountDoubleFaceFixed.Value, true, false);
			AddCarriages(view.CountSingleFaceFixed.Value, false, false);
			AddAisles(view.AisleCount.Value, view.AisleWidth.Value);
		}

		public void Build()
		{
			// General options are forced before Initialize: closing partitions on both ends, no
			// floor or ramp, and tops and canopy taken from HasTops.
			GeneralOption.ClosingPartitions.Kind = ClosingPartitionOption.ClosingPartitionEnum.BOTH;
			GeneralOption.FloorOption.Exists = false;
			GeneralOption.RampOption.Exists = false;
			GeneralOption.Tops.Value = HasTops.Value;
			GeneralOption.CanopyTopType.Value = (HasTops.Value) ? CanopyTop.TypeEnum.Split : CanopyTop.TypeEnum.None;
			// Initialize also replaces DefaultGroupShelf through LoopAir.Initialize, so the shelf
			// loop below works on that group.
			Initialize();
			// Anti-collision with loop air
			if (LoopAirOpt.Enabled)
			{
				// Each shelf climbs in steps of 2 until its clearance band misses every tie-bar
				// window and every other shelf's band. Later shelves are tested against earlier
				// ones at their new positions.
				foreach (Shelf shelf in DefaultGroupShelf.Shelfs)
				{
					while (IsShelfCollisionTieBars(shelf) || IsShelfCollisionBetween(shelf))
					{
						shelf.Position += 2;
					}
				}
			}
			// Configure runs after the shelves move, so rows and zones reflect the new positions.
			// DrawPlan then runs the layout pass on a FakeGraphics2D drawer; that pass configures
			// again and turns on the named rear handle dimension.
			Configure();
			DrawPlan(new FakeGraphics2D());
		}

		public override void Initialize()
		{
			base.Initialize();
			// Auto loop air
			DefaultGroupShelf = LoopAir.Initialize(this, LoopAirOpt);
		}

		/// <summary>
		/// Reads Rails and carriage zones as the last Configure left them; nothing is configured
		/// here.
		/// </summary>
		public override void Calculate(BOM quote)
		{
			quote.SetSystemName(GetName());
			Rails.Calculate(quote);
			Grout.Calculate(quote);
			// End bumpers are added once for the system, then parts for each carrier carriage.
			CalculateEndBumpers(quote);
			CalculateCarriages(quote);
		}

		public override void Configure()
		{
			// Colours are set before base.Configure runs. Rails must be rebuilt before the grout,
			// whose length uses Rails.Count.
			ColorOption.Carriage = "101.010";
			ColorOption.System = "101.010";
			ColorOption.Panel = "101.010";
			base.Configure();
			ConfigureBumpers();
			ConfigureRails();
			ConfigureGrout();
			ConfigureRows();
			ConfigureSquareFeet();
		}

		public override void ConfigurePanel(FrontRearPanel panel, Carriage carriage)
		{
			// Front and rear panels are switched off for every carriage through a custom value.
			panel.Exists.SetCustomValue(false);
		}

		/// <summary>
		/// Only SafeCrank is listed, so lists built from this map offer no BlackProw choice.
		/// </summary>
		public static Dictionary<HandleTypeEnum, string> CreateHandleTypes()
		{
			return new Dictionary<HandleTypeEnum, string>
			{
				{HandleTypeEnum.SafeCrank, "SafeCrank"}
			};
		}

		/// <summary>
		/// Seismic has no entry here, and Grooved is shown as "Embedded".
		/// </summary>
		public static Dictionary<RailTypeEnum, string> CreateRailTypes()
		{
			return new Dictionary<RailTypeEnum, string>
			{
				{RailTypeEnum.TopMounted, "Top Mounted"},
				{RailTypeEnum.Grooved, "Embedded"}
			};
		}

		public override void DrawFront(IGraphics2D drawer)
		{
			// ignore!
		}

		/// <summary>
		/// Floor first, then the rail line, then carriages, so carriages draw over floor and rail.
		/// </summary>
		public override void DrawFrontView(IGraphics2D drawer)
		{
			DrawFrontViewFloor(drawer);
			DrawFrontViewRails(drawer);
			DrawFrontViewSystem(drawer);
		}

		/// <summary>
		/// Configures first so rails, rows and dimensions use current zones.
		/// </summary>
		public void DrawLayout(IGraphics2D drawer)
		{
			Configure();
			Rails.DrawLayout(drawer);
			DrawLayoutRows(drawer);
			DrawLayoutDimensions(drawer);
			DrawLayoutCanopyOverall(drawer);
			DrawLayoutWarning(drawer);
		}

		public override void DrawRail(IGraphics2D drawer)
		{
			Configure();
			Rails.DrawLayout(drawer);
			Annotations annotations = GetAnnotationManager().Annotations();
			// Dimensions for carriage heights
			Rails.ForEachTwin((railA, railB) =>
			{
				// One vertical dimension per pair of adjacent rails, taken from DimRailX at the
				// first rail's index. Its text sits 10 left of the midpoint, so rails at 0 and 96
				// put the text at y 48.
				Dimension2D dimension = annotations.DimRailX.GetSafe(Rails.IndexOf(railA));
				dimension.PtA.Create(0, railA.Position);
				dimension.PtB.Create(0, railB.Position);
				dimension.PtText.Create(-10, railA.Position + ((railB.Position - railA.Position) / 2));
				dimension.eDimension = Dimension2D.EnumDimension.Vertical;
				dimension.IsActive = true;
				dimension.Draw(drawer);
			});
			// Dimensions for rails length
			Dimension2D dim = annotations.DimTopRail;
			dim.IsActive = true;
			// The overall width dimension is placed at the carriage length, past the far end of
			// the carriages.
			dim.DrawHorizonal(drawer, new PointF(0, GetCarriageLength()), Width, 25);
			// The rail view hides the rear handle dimension that DrawLayoutDimensionRear turns on.
			GetNamedDimension("RearHandle").IsActive = false;
		}

		public override void DrawSide(IGraphics2D drawer)
		{
			// ignore!
		}

		protected override void DrawElevationB_Extra(IGraphics2D drawer, float x, float y, Section section)
		{
			drawer.Translate(x, y);
			// Loop air front parts are drawn only for shelving named "BoltedGROWRAK".
			if (LoopAirOpt.Enabled && Shelving().GetName() == "BoltedGROWRAK")
			{
				LoopAir.DrawFront(drawer, section, this, LoopAirOpt);
			}
		}

		public override void DrawSideSectionRail(IGraphics2D drawer, float x, Section section)
		{
			// Draws two rail and wheel stacks, one at x and one a section height further on.
			drawer.Save();
			drawer.Translate(x, 0);
			DrawSideSectionRailAndWheel(drawer);
			drawer.Translate(section.Height, 0);
			DrawSideSectionRailAndWheel(drawer);
			drawer.Restore();
		}

		public override float GetCarriageHeight()
		{
			return CarriageHeight;
		}

		public override RectangleF GetCarriageZone(Carriage carriage)
		{
			// Starts from the carriage zone with the carriage's own height, then grows it at front
			// and rear.
			RectangleF zone = new RectangleF(
				carriage.Zone.X,
				carriage.Zone.Y,
				carriage.Zone.Width,
				carriage.GetHeight());
			// The front grows by extra front, bumper and handle depth: ExtraFront 2 gives 2 + 4 +
			// 4.375 = 10.375. The rear adds handle depth only with dual access.
			float y = carriage.ExtraFront + FrontBumperDepth + HandleDepth;
			float height = carriage.ExtraBack + FrontBumperDepth + (DualAccess ? HandleDepth : 0);
			// Y moves back by the front growth and the height takes both, so the zone covers
			// bumpers and handles at each end.
			zone.Y -= y;
			zone.Height += y + height;
			return zone;
		}

		public override string GetCoreName()
		{
			return Name;
		}

		public override float GetFloorHeight()
		{
			// Adds 0.25 on top of the false floor: 0.625 for top mounted rails, 0.25 for the
			// others.
			return GetFalseFloorHeight() + 0.25f;
		}

		public override string GetRailComment()
		{
			return "";
		}

		public float GetRailLength()
		{
			// Rounded up through MathService.Ceiling, so a width of 240.3 gives 241.
			return MathService.Ceiling(Zone.Width);
		}

		public override GenericCollection<Rail> GetRails()
		{
			GenericCollection<Rail> rails = new GenericCollection<Rail>();
			// Each rail becomes a generic Rail with the full rail length and no floor height,
			// anti-tip or smart track. Only the first rail in the list is marked as front.
			rails.AddRange(
				Rails.Select(
					x => new Rail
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
			return new PointF(0, 0);
		}

		public override bool HasFloor()
		{
			return true;
		}

		public override void InitializeFeatures()
		{
			base.InitializeFeatures();
			// The section properties feature is removed from the base set.
			RemoveFeature("SHOW_SECTION_PROPERTIES");
		}

		public override void Render(IDrawer3D drawer)
		{
			// Stored objects show in 3D only during this render. Afterwards the flag is set to
			// false, not back to its earlier value.
			StoredObjects.Show3D = Show3DStoredObjects.Value;
			// Configure runs before drawing so rails and carriages render at current zones. Both
			// are drawn before base.Render.
			Configure();
			drawer.SetMaterial(GetSystemMaterial());
			Rails.Render(drawer);
			RenderCarriages(drawer);
			base.Render(drawer);
			StoredObjects.Show3D = false;
		}

		public override bool ShowCarriageProperties()
		{
			// Show properties
			List<Carriage> carriages = new List<Carriage>(ManagerRows.GetSelectedCarriages());
			// With no carriage selected, no dialog opens and false is returned.
			if (carriages.Count == 0)
			{
				return false;
			}
			CarriageView view = new CarriageView(carriages);
			// Changes are saved only when the dialog is confirmed.
			if (ConfirmationView.ShowWindow("Carriage Properties", view, 400, 300))
			{
				view.Save();
				return true;
			}
			return false;
		}

		public override DialogResult ShowProperties()
		{
			// The view model is loaded from the system and written back only on confirm. Cancel
			// returns Cancel and leaves the system as it was.
			GrowNRoll16ViewModel viewModel = new GrowNRoll16ViewModel();
			viewModel.Load(this);
			if (UIService.OpenWindow(viewModel))
			{
				viewModel.Save(this);
				return DialogResult.OK;
			}
			return DialogResult.Cancel;
		}

		public override void Validate()
		{
			// After the base checks, this adds errors for seismic rails, carriage length and each
			// carriage width.
			base.Validate();
			ValidateSeismicRails();
			ValidateCarriageLength();
			ValidateCarriageWidths();
		}

		#region Validation

		protected override bool HasSeismicRails()
		{
			// Only Seismic rails count as seismic.
			switch (RailType.Value)
			{
				case RailTypeEnum.TopMounted:
					return false;
				case RailTypeEnum.Grooved:
					return false;
				case RailTypeEnum.Seismic:
					return true;
				default:
					return false;
			}
		}

		#endregion
		/// <summary>
		/// Left empty; rails are built by ConfigureRails during Configure.
		/// </summary>
		public override void InitializeRails()
		{
		}

		protected override void InitializeZone(bool doConfigure)
		{
			// Starts from an empty rectangle at the origin, so the union below always takes in
			// point (0,0).
			RectangleF zone = new RectangleF();
			if (doConfigure)
			{
				Configure();
			}
			// First, calculate zone from content
			foreach (Row row in ManagerRows.Rows)
			{
				// Aisles add a strip one unit high at y 0 across their width. Carriage rows add
				// each carriage's grown zone from GetCarriageZone.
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
			// X comes from the system alone, while the content's Y offset is kept and shifted by
			// the system Y.
			zone = new RectangleF(X, Y + zone.Y, zone.Width, zone.Height);
			// A system with no content gets a default 100 by 50 zone.
			if (zone.Width.Equals(0))
			{
				zone.Width = 100;
			}
			if (zone.Height.Equals(0))
			{
				zone.Height = 50;
			}
			Zone = zone;
			// Width follows the zone width; the width dimension and the front view read it.
			Width = zone.Width;
		}
		#region Pin

		protected override ItemComment GetLockingPin(Handle handle)
		{
			// Returns an empty comment, so no locking pin is listed for any handle.
			return new ItemComment("", "", "");
		}

		#endregion

		#region Draw

		protected override void DrawElevationC_FrontRear(IGraphics2D drawer, float x, Section section)
		{
			// Draws only for mobile sections, and only at the front, or at the back when the
			// system is dual access.
			bool isFront = section.IsFront();
			bool isRear = section.IsBack() && DualAccess;
			if (!section.IsMobile())
			{
				return;
			}
			if (!isFront && !isRear)
			{
				return;
			}
			drawer.Save();
			// Moves past the section length and shelving extra to the carriage end. It draws the
			// column there, then moves up HandleHeight beside it for the handle.
			drawer.Translate(x, GetFloorHeight());
			drawer.Translate(section.Length, 0);
			drawer.Translate(Shelving().GetExtraFrontBack(), 0);
			drawer.DrawRectangle(0, 0, ColumnDepth, ColumnHeight, Color.Black, Color.White);
			drawer.Translate(ColumnDepth, HandleHeight);
			MechanicalHandle.DrawElevationC(drawer, 0, 0, true);
			drawer.Restore();
		}

		protected override void DrawElevationC_Extra(IGraphics2D drawer, float x, float y, Section section)
		{
			// Save and Restore undo the loop air translation, which happens only when loop air is
			// enabled.
			drawer.Save();
			// LoopAir drawing
			if (LoopAirOpt.Enabled)
			{
				drawer.Translate(x, 0);
				LoopAir.DrawSide(drawer, section, this, LoopAirOpt);
			}
			drawer.Restore();
		}

		protected override void DrawFrontCarriageFloor(IGraphics2D drawer, Carriage carriage)
		{
			float carriageWidth = carriage.GetCarriageWidth();
			float floorHeight = GetFalseFloorHeight();
			// The floor is 4 wider than the carriage and starts at -2, so it overhangs by 2 on
			// each side.
			float floorWidth = carriageWidth + 4;
			drawer.Save();
			drawer.SetBackGround(Color.Black);
			drawer.FillRectangle(-2, 0, floorWidth, floorHeight);
			drawer.Restore();
		}

		protected override void DrawFrontCarriageWheels(IGraphics2D drawer, Carriage carriage)
		{
			// Fixed carriages get no wheels. Mobile ones get one wheel 3 in from each side.
			if (!carriage.IsMobile)
			{
				return;
			}
			float carriageWidth = carriage.GetCarriageWidth();
			drawer.Save();
			drawer.DrawCircle(3, 1.78125f, 1.78125f, Color.Black, Color.White);
			drawer.DrawCircle(carriageWidth - 3, 1.78125f, 1.78125f, Color.Black, Color.White);
			drawer.Restore();
		}

		protected override void DrawPlan(IGraphics2D drawer)
		{
			// The plan is the full layout plus the system name.
			DrawLayout(drawer);
			DrawName(drawer);
		}

		protected override float GetFalseFloorHeight()
		{
			// Only top mounted rails raise the floor, by 0.375.
			switch (RailType.Value)
			{
				case RailTypeEnum.TopMounted:
					return 0.375f;
				case RailTypeEnum.Grooved:
					return 0;
				case RailTypeEnum.Seismic:
					return 0;
				default:
					return 0;
			}
		}

		protected override void RenderCarriages(IDrawer3D drawer)
		{
			foreach (Carriage carriage in GetAllCarriages())
			{
				drawer.Save();
				// Each carriage is drawn in its own zone frame, raised 1 in Z. Loop air parts are
				// added in the same frame when enabled.
				drawer.Translate(carriage.Zone.X, carriage.Zone.Y, 1);
				RenderCarriage(drawer, carriage);
				if (LoopAirOpt.Enabled)
				{
					LoopAir.Render(drawer, carriage, this, LoopAirOpt);
				}
				drawer.Restore();
			}
		}

		private void DrawName(IGraphics2D drawer)
		{
			RectangleF zone = GenericService.Get(GetZone());
			// The name is placed 5.5 right of the system X and 8.5 inside the zone's far edge.
			DrawName(drawer, X + 5.5f, zone.Y + zone.Height - 8.5f);
		}

		#endregion

		private void AddRail(float position)
		{
			// Each rail takes the current rail type and the rounded rail length.
			Rails.Add(new GrowNRollRail
			{
				RailType = RailType.Value,
				Position = position,
				Length = GetRailLength()
			});
		}

		/// <summary>
		/// Per-carriage parts, in order: trolleys, longerons, covers, mechanism, bumpers and
		/// shelving.
		/// </summary>
		private void CalculateCarriage(BOM quote, Carriage carriage)
		{
			CalculateCarriageTrolleys(quote, carriage);
			CalculateCarriageLongerons(quote, carriage);
			CalculateCarriageCovers(quote, carriage);
			CalculateCarriageMecanisme(quote, carriage);
			CalculateCarriageBumpers(quote, carriage);
			CalculateCarriageShelving(quote, carriage);
		}

		private void CalculateCarriageBumpers(BOM quote, Carriage carriage)
		{
			// Mobile carriages get two bumpers per rail, so 3 rails give 6.
			if (carriage.IsMobile)
			{
				quote.AddProduct(Rails.Count * 2, "RR.BUMPS.SS.010", "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			}
		}

		private void CalculateCarriageColumns(BOM quote, Carriage carriage)
		{
			// One column part plus the parts of a column support sized to the carriage.
			quote.AddProduct(1, "RR.110.020", "", carriage.GetShelvingColor(), Material.MaterialEnum.Normal);
			ColumnSupport columnSupport = CreateColumnSupport(carriage);
			columnSupport?.Calculate(quote);
		}

		/// <summary>
		/// Front and rear each add the left and right covers for mobile carriages. Each end then
		/// takes either two column covers or one full cover.
		/// </summary>
		private void CalculateCarriageCovers(BOM quote, Carriage carriage)
		{
			// Left / Right
			CalculateCarriageCoversLeftRight(quote, carriage);
			// Column left / column right
			if (carriage.IsMobile && !carriage.IsTandem)
			{
				// A mobile single carriage has a column at the front, so it takes split column
				// covers. Fixed or tandem carriages take one full-width cover.
				CalculateCarriageCoversColumn(quote, carriage);
			}
			else
			{
				CalculateCarriageCoversFull(quote, carriage);
			}
			// Reversed
			CalculateCarriageCoversLeftRight(quote, carriage);
			// The rear has a column only with dual access; without it the rear takes a full cover.
			if (carriage.IsMobile && !carriage.IsTandem && DualAccess)
			{
				CalculateCarriageCoversColumn(quote, carriage);
			}
			else
			{
				CalculateCarriageCoversFull(quote, carriage);
			}
		}

		private static void CalculateCarriageCoversColumn(BOM quote, Carriage carriage)
		{
			// Each side cover spans half of the width left after 13 is taken off. A 36 wide
			// carriage gives (36 - 13) / 2 = 11.5 for both the left and right part numbers.
			float type = (carriage.GetCarriageWidth() - 13) / 2;
			string productLeft = ProductAPI.Format("RR.133.{0:0000_8TH}", type);
			string productRight = ProductAPI.Format("RR.131.{0:0000_8TH}", type);
			quote.AddProduct(1, productLeft, "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			quote.AddProduct(1, productRight, "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
		}

		private static void CalculateCarriageCoversFull(BOM quote, Carriage carriage)
		{
			// One cover sized to the full carriage width.
			string product = ProductAPI.Format("RR.135.{0:0000_8TH}", carriage.GetCarriageWidth());
			quote.AddProduct(1, product, "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
		}

		private static void CalculateCarriageCoversLeftRight(BOM quote, Carriage carriage)
		{
			// Only mobile carriages get these two cover parts.
			if (!carriage.IsMobile)
			{
				return;
			}
			quote.AddProduct(1, "RR.137.002", "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			quote.AddProduct(1, "RR.136.002", "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
		}

		private static void CalculateCarriageLongerons(BOM quote, Carriage carriage)
		{
			// Each section adds its own longerons and reinforcements.
			foreach (Section section in carriage.Sections)
			{
				CalculateSectionLongerons(quote, section);
			}
		}

		private void CalculateCarriageMecanisme(BOM quote, Carriage carriage)
		{
			// One mechanism goes on the front of a mobile, non-tandem carriage, and a second on
			// its rear with dual access. Each mechanism brings a handle, column parts and shafts.
			if (carriage.IsMobile && !carriage.IsTandem)
			{
				CalculateCarriageMecanismeEnding(quote, carriage);
			}
			if (carriage.IsMobile && !carriage.IsTandem && DualAccess)
			{
				CalculateCarriageMecanismeEnding(quote, carriage);
			}
		}

		private void CalculateCarriageMecanismeEnding(BOM quote, Carriage carriage)
		{
			CalculateCarriageHandle(quote);
			CalculateCarriageColumns(quote, carriage);
			CalculateCarriageShafts(quote, carriage);
		}

		private void CalculateCarriageHandle(BOM quote)
		{
			// BlackProw uses a fixed part number. Otherwise the SafeCrank part is looked up from
			// HandleColor.
			if (HasBlackProw)
			{
				quote.AddProduct(1, "00.620.090.01", "", "", Material.MaterialEnum.Normal);
			}
			else
			{
				quote.AddProduct(1, HandleSafeCrank.GetProduct160FromColor(HandleColor.Value), "", "", Material.MaterialEnum.Normal);
			}
		}

		private void CalculateCarriages(BOM quote)
		{
			// Only carrier carriages are quoted here; loop air shelves are then added across all
			// rows.
			foreach (Carriage carriage in ManagerRows.GetCarrierCarriages())
			{
				CalculateCarriage(quote, carriage);
			}
			LoopAirShelf.CalculateComplete(quote, ManagerRows);
		}

		private void CalculateCarriageShafts(BOM quote, Carriage carriage)
		{
			// One shaft per section, sized to the section height less 6.5, so a 96 section gives
			// 89.5.
			ProcessTrolleys(carriage, (fromType, toType, height) =>
			{
				string product = ProductAPI.Format("RR.138.{0:0000_8TH}", height - 6.5f);
				quote.AddProduct(1, product, "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			});
		}

		private void CalculateCarriageShelving(BOM quote, Carriage carriage)
		{
			// Fixation plates come first, then the carriage adds its own shelving to the quote.
			CalculateCarriageShelvingFixationPlate(quote, carriage);
			carriage.CalculateQuote(quote, true);
		}

		private void CalculateCarriageShelvingFixationPlate(BOM quote, Carriage carriage)
		{
			// The rail count is doubled for double face, then doubled again. 3 rails on a double
			// face carriage give 3 × 2 × 2 = 12 plates.
			int quantity = Rails.Count * (carriage.IsDoubleFace ? 2 : 1);
			string color = carriage.GetCarriageColor();
			quote.AddProduct(quantity * 2, "RR.161.XXX", "", color, Material.MaterialEnum.Normal);
		}

		private void CalculateCarriageTrolleys(BOM quote, Carriage carriage)
		{
			// Tandem carriages take their own trolley set; all others take the mobile set.
			if (carriage.IsTandem)
			{
				CalculateCarriageTrolleysTandem(quote, carriage);
			}
			else
			{
				CalculateCarriageTrolleysMobile(quote, carriage);
			}
		}

		private void CalculateCarriageTrolleysMobile(BOM quote, Carriage carriage)
		{
			string color = carriage.GetCarriageColor();
			float width = carriage.GetCarriageWidth();
			// One RR.150, one RR.152 and Rails.Count - 2 RR.151 make the total equal the rail
			// count: 4 rails give 1 + 1 + 2. With 2 rails no middle trolley is added.
			quote.AddProduct(1, ProductAPI.Format("RR.150.{0:0000_8TH}", width), "", color, Material.MaterialEnum.Normal);
			quote.AddProduct(1, ProductAPI.Format("RR.152.{0:0000_8TH}", width), "", color, Material.MaterialEnum.Normal);
			quote.AddProduct(Rails.Count - 2, ProductAPI.Format("RR.151.{0:0000_8TH}", width), "", color, Material.MaterialEnum.Normal);
		}

		private void CalculateCarriageTrolleysTandem(BOM quote, Carriage carriage)
		{
			string product = ProductAPI.Format("RR.103.{0:0000_8TH}", carriage.GetCarriageWidth());
			// One of each of the three parts per rail; the first part carries no colour.
			quote.AddProduct(Rails.Count, product, "", "", Material.MaterialEnum.Normal);
			quote.AddProduct(Rails.Count, "RR.340.XXXX", "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			quote.AddProduct(Rails.Count, "SR32.501.XXX", "", carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
		}

		private void CalculateEndBumpers(BOM quote)
		{
			// Two end bumpers per rail for the whole system, in the system carriage colour.
			quote.AddProduct(Rails.Count * 2, "RR.191.002", "", GetCarriageColor(), Material.MaterialEnum.Normal);
		}

		private static void CalculateSectionLongerons(BOM quote, Section section)
		{
			// Two longerons per section: lengths up to 118 use RR.116 and longer ones RR.118.
			// Where exactly 118 falls follows the bounds that VRange.IsBetween and
			// IsBetweenOpenClose apply.
			if (VRange.IsBetween(section.Length, 0, 118))
			{
				string product = ProductAPI.Format("RR.116.{0:0000_8TH}", section.Length);
				quote.AddProduct(2, product, "", section.Carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			}
			if (VRange.IsBetweenOpenClose(section.Length, 118, float.MaxValue))
			{
				string product = ProductAPI.Format("RR.118.{0:0000_8TH}", section.Length);
				quote.AddProduct(2, product, "", section.Carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			}
			CalculateSectionRenforts(quote, section);
		}

		private static void CalculateSectionRenforts(BOM quote, Section section)
		{
			// Reinforcements are sized by carriage width. There are none below length 48, one from
			// 48 to 118 and two beyond 118.
			float width = section.Carriage.GetCarriageWidth();
			string product = ProductAPI.Format("RR.108.{0:0000_8TH}", width);
			if (VRange.IsBetween(section.Length, 48, 118))
			{
				quote.AddProduct(1, product, "", section.Carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			}
			if (VRange.IsBetweenOpenClose(section.Length, 118, float.MaxValue))
			{
				quote.AddProduct(2, product, "", section.Carriage.GetCarriageColor(), Material.MaterialEnum.Normal);
			}
		}

		private void ConfigureBumpers()
		{
			// The bumper value is reset to 1 on every Configure.
			GeneralOption.Bumper.Value = 1.0f;
		}

		private void ConfigureCarriage(Carriage carriage, float positionX)
		{
			// The zone spans the full width, side spaces included, and the carriage length. Width
			// and Height mirror it.
			carriage.Zone.X = positionX;
			carriage.Zone.Width = carriage.GetFullWidth();
			carriage.Zone.Height = carriage.GetCarriageLength2();
			carriage.Width = carriage.Zone.Width;
			carriage.Height = carriage.Zone.Height;
			// Sections
			float positionY = 0;
			// Sections stack from Y 0 in list order, each shifted right by the left space. Heights
			// 96 and 96 start them at 0 and 96.
			foreach (Section section in carriage.Sections)
			{
				section.Zone = new RectangleF(positionX + carriage.GetLeftSpace(), positionY, carriage.Width, section.GetHeight());
				section.Width = carriage.GetCarriageWidth();
				positionY += section.GetHeight();
			}
		}

		private void ConfigureGrout()
		{
			// Length is one rail length per rail, so 241 × 3 rails gives 723. It depends on
			// ConfigureRails having run first.
			Grout.Included = !NoGrout.Value;
			Grout.RailType = RailType.Value;
			Grout.Length = GetRailLength() * Rails.Count;
		}

		private void ConfigureRails()
		{
			// Rails go at 0 and at each running total of the section widths, so widths 96 and 96
			// give rails at 0, 96 and 192.
			GenericCollection<float> widths = GeneralOption.CarriageLength.Value.GetSectionWidths();
			float position = 0;
			Rails.Clear();
			AddRail(position);
			foreach (float width in widths)
			{
				position += width;
				AddRail(position);
			}
		}

		private void ConfigureRow(Row row, float positionX)
		{
			// The parent is set before the row is placed.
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

		private void ConfigureRowAisle(Row row, float positionX)
		{
			row.Zone.X = positionX;
			row.Zone.Width = row.Width;
			// Aisles take the system carriage length as their height.
			row.Zone.Height = GetCarriageLength();
			row.Height = row.Zone.Height;
		}

		private void ConfigureRowCarriages(Row row, float positionX)
		{
			// The row is switched to tandem or single first, so the check below sees the new
			// state.
			ConfigureRowTandem(row);
			if (row.IsTandem())
			{
				ConfigureRowCarriagesTandem(row, positionX);
			}
			else
			{
				ConfigureRowCarriagesDefault(row, positionX);
			}
		}

		private void ConfigureRowCarriagesDefault(Row row, float positionX)
		{
			row.Zone.X = positionX;
			// Width and height are reset before summing, so a row with no carriage keeps zero
			// size.
			row.Zone.Width = 0;
			row.Zone.Height = 0;
			Carriage carriage = row.Carriages.FirstOrDefault();
			if (carriage == null)
			{
				return;
			}
			// Only the first carriage is placed. The flue spacer is added to the row width when
			// the row is tandem but this carriage is not.
			float width = carriage.GetFullWidth();
			if (row.IsTandem() && !carriage.IsTandem)
			{
				width += carriage.FlueSpacer.Value;
			}
			ConfigureCarriage(carriage, positionX);
			row.Zone.Width += width;
			row.Zone.Height = Math.Max(row.Zone.Height, carriage.Zone.Height);
			row.Width = row.Zone.Width;
			row.Height = row.Zone.Height;
		}

		private void ConfigureRowCarriagesTandem(Row row, float positionX)
		{
			row.Zone.X = positionX;
			row.Zone.Width = 0;
			row.Zone.Height = 0;
			// The reversed clone puts the last carriage in row order at index 0, as the left
			// carriage. The row needs at least two carriages.
			GenericCollection<Carriage> carriages = row.Carriages.RevertedClone();
			Carriage carriageLeft = carriages[0];
			Carriage carriageRight = carriages[1];
			float widthLeft = carriageLeft.GetLeftSpace() + carriageLeft.GetCarriageWidth();
			float widthRight = carriageRight.GetCarriageWidth() + carriageRight.GetRightSpace();
			// The right carriage is placed so its body starts one spacer after the left body ends.
			// Left space 2, width 36, spacer 6 and right left space 2 put it at x + 42, with its
			// body at x + 44.
			float spacer = carriageLeft.FlueSpacer.Value;
			// Configure left
			ConfigureCarriage(carriageLeft, positionX);
			// Configure right
			positionX += widthLeft + spacer - carriageRight.GetLeftSpace();
			ConfigureCarriage(carriageRight, positionX);
			// Row size
			row.Zone.Width = widthLeft + spacer + widthRight;
			// The row width is the left part, spacer and right part; the height is the taller of
			// the two carriages.
			row.Zone.Height = Math.Max(row.Zone.Height, carriageLeft.Zone.Height);
			row.Zone.Height = Math.Max(row.Zone.Height, carriageRight.Zone.Height);
			row.Width = row.Zone.Width;
			row.Height = row.Zone.Height;
		}

		private void ConfigureRows()
		{
			// Rows are placed left to right, each starting where the previous row's zone ends.
			float positionX = 0;
			foreach (Row row in Rows)
			{
				ConfigureRow(row, positionX);
				positionX += row.Zone.Width;
			}
		}

		private static void ConfigureRowTandem(Row row)
		{
			// A row with no carriages is left as it is.
			Carriage carriage = row.Carriages.FirstOrDefault();
			if (carriage == null)
			{
				return;
			}
			// The first carriage's HasTandem option decides whether the row becomes a tandem pair
			// or a single carriage.
			if (carriage.HasTandem.Value)
			{
				carriage.IsTandem = true;
				row.MakeTandemCarriage();
			}
			else
			{
				carriage.IsTandem = false;
				row.MakeUniqueCarriage();
			}
		}

		private void DrawFrontViewCarriage(IGraphics2D drawer, Carriage carriage)
		{
			// The elevation context comes from the first section and is used for the front
			// shelving drawing.
			ElevationContext context = GetElevationContext(carriage.Sections.First);
			drawer.Save();
			drawer.Translate(carriage.GetLeftSpace(), 0);
			DrawFrontCarriage(drawer, carriage);
			// Shelving is drawn 5 above the carriage base. The column follows, for mobile single
			// carriages only.
			drawer.Translate(0, 5);
			carriage.Shelving().DrawFront(drawer, context);
			if (carriage.IsMobile && !carriage.IsTandem)
			{
				DrawFrontViewColumn(drawer, carriage);
			}
			drawer.Restore();
		}

		private void DrawFrontViewColumn(IGraphics2D drawer, Carriage carriage)
		{
			drawer.Save();
			// The column is centred on the carriage and lowered by 3.
			drawer.Translate((carriage.GetCarriageWidth() - ColumnWidth) / 2, -3);
			drawer.DrawRectangle(0, 0, ColumnWidth, ColumnHeight, Color.Black, Color.White);
			float labelOffsetX = 0.4375f;
			// Columns labels
			drawer.Save();
			// The first label runs along the top of the column, inset by 0.4375; the second is
			// turned to run vertically.
			drawer.Translate(labelOffsetX, ColumnHeight - 3 - labelOffsetX);
			drawer.DrawPicture(TortatiaResources.C38_720_002, 0, 0, TortatiaLabelWidth, TortatiaLabelHeight);
			drawer.Restore();
			drawer.Save();
			drawer.Translate(4.9375f, 29.25f);
			drawer.Rotate(-90);
			drawer.DrawPicture(TortatiaResources.C38_719_011, 0, 0, GrowRakLabelWidth, GrowRakLabelHeight);
			drawer.Restore();
			// Back to column first position
			MechanicalHandle.DrawElevationA(drawer, ColumnWidth / 2, HandleHeight, false, false);
			drawer.Restore();
		}

		private void DrawFrontViewFloor(IGraphics2D drawer)
		{
			// A floor band one unit thick below y 0, across the full system width.
			drawer.DrawRectangle(0, -1, Width, 1, Color.Black, Color.Black);
		}

		private void DrawFrontViewRails(IGraphics2D drawer)
		{
			// A zero-height rectangle, so it draws as a line at 1.375.
			drawer.DrawRectangle(0, 1.25f + 0.125f, Width, 0);
		}

		private void DrawFrontViewSystem(IGraphics2D drawer)
		{
			drawer.Save();
			// Carriages are drawn side by side, each shifted by the previous carriage's width.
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

		private void DrawLayoutCarriage(IGraphics2D drawer, Carriage carriage)
		{
			drawer.Save();
			// Shelving and ends are drawn in the carriage body's frame. Selection marks use
			// absolute zones, after the restore.
			drawer.Translate(carriage.Zone.X + carriage.GetLeftSpace(), 0);
			DrawLayoutCarriageDirect(drawer, carriage);
			drawer.Restore();
			DrawLayoutCarriageSelected(drawer, carriage);
		}

		private static void DrawLayoutCarriageBumper(IGraphics2D drawer, Carriage carriage)
		{
			// The bumper lies in front of the carriage line, at negative Y.
			drawer.DrawRectangle(0, -FrontBumperDepth, carriage.GetCarriageWidth(), FrontBumperDepth, Color.Black, Color.White);
		}

		private static void DrawLayoutCarriageColumn(IGraphics2D drawer, Carriage carriage)
		{
			drawer.Save();
			// The column stands in front of the carriage line by ColumnOffset plus ColumnDepth.
			drawer.Translate((carriage.GetCarriageWidth() - ColumnWidth) / 2, -(ColumnOffset + ColumnDepth));
			drawer.DrawRectangle(0, 0, ColumnWidth, ColumnOffset + ColumnDepth, Color.Black, Color.White);
			drawer.Restore();
		}

		private void DrawLayoutCarriageDirect(IGraphics2D drawer, Carriage carriage)
		{
			DrawLayoutCarriageShelving(drawer, carriage);
			DrawLayoutCarriageFrontRearBoth(drawer, carriage);
		}

		private void DrawLayoutCarriageFront(IGraphics2D drawer, Carriage carriage)
		{
			drawer.Save();
			// Front items sit beyond the extra front space.
			drawer.Translate(0, -carriage.ExtraFront);
			DrawLayoutCarriageBumper(drawer, carriage);
			if (carriage.IsMobile && !carriage.IsTandem)
			{
				DrawLayoutCarriageColumn(drawer, carriage);
				DrawLayoutCarriageHandle(drawer, carriage);
			}
			drawer.Restore();
		}

		private void DrawLayoutCarriageFrontRearBoth(IGraphics2D drawer, Carriage carriage)
		{
			DrawLayoutCarriageFront(drawer, carriage);
			drawer.Save();
			// The rear is drawn by turning 180 degrees about the far corner, so the front
			// routine's negative Y points out past the rear.
			drawer.TranslateRotate(carriage.GetCarriageWidth(), carriage.Height, 180);
			DrawLayoutCarriageRear(drawer, carriage);
			drawer.Restore();
		}

		private void DrawLayoutCarriageHandle(IGraphics2D drawer, Carriage carriage)
		{
			// The handle sits at the carriage centre, on the column's outer face.
			MechanicalHandle.DrawPlan(drawer, carriage.GetCarriageWidth() / 2, -(ColumnOffset + ColumnDepth), true);
		}

		private void DrawLayoutCarriageRear(IGraphics2D drawer, Carriage carriage)
		{
			drawer.Save();
			drawer.Translate(0, -carriage.ExtraBack);
			DrawLayoutCarriageBumper(drawer, carriage);
			// The rear column and handle appear only on mobile single carriages with dual access.
			if (carriage.IsMobile && !carriage.IsTandem && GeneralOption.DualAccess)
			{
				DrawLayoutCarriageColumn(drawer, carriage);
				DrawLayoutCarriageHandle(drawer, carriage);
			}
			drawer.Restore();
		}

		private static void DrawLayoutCarriageSelected(IGraphics2D drawer, Carriage carriage)
		{
			carriage.DrawSelected(drawer, carriage.Zone.X, carriage.Zone.Y);
			foreach (Section section in carriage.Sections)
			{
				RectangleF zone = section.Zone;
				section.DrawSelected(drawer, zone.X, zone.Y);
			}
		}

		private static void DrawLayoutCarriageShelving(IGraphics2D drawer, Carriage carriage)
		{
			carriage.Shelving().DrawLayout(drawer, carriage);
		}

		private void DrawLayoutDimensionCarriageLength(IGraphics2D drawer)
		{
			float extraFrontBack = Shelving().GetExtraFrontBack();
			float extraFrontBack2 = Shelving().GetExtraFrontBack();
			// The full length covers the extra at both ends plus the carriage length, starting at
			// minus the extra. An extra of 2 and a length of 240 give 244.
			GetAnnotationManager().Annotations().DimFullLength.DrawVertical(drawer, new PointF(0, -extraFrontBack), GetCarriageLength() + extraFrontBack + extraFrontBack2, -30);
		}

		private void DrawLayoutDimensionFront(IGraphics2D drawer)
		{
			// The front length is extra + 4 + 4.375. An extra of 2 gives 10.375, drawn from
			// -10.375 up to 0.
			float frontLength = Shelving().GetExtraFrontBack() + FrontBumperDepth + HandleDepth;
			GetAnnotationManager().Annotations().DimHandleLength.DrawVertical(drawer, new PointF(0, -frontLength), frontLength, -10);
		}

		private void DrawLayoutDimensionRear(IGraphics2D drawer)
		{
			// The rear adds handle depth only with dual access. This dimension is switched on here
			// and off again in DrawRail.
			float rearLength = Shelving().GetExtraFrontBack() + FrontBumperDepth + (DualAccess ? HandleDepth : 0);
			Dimension2D rearHandle = GetNamedDimension("RearHandle");
			rearHandle.IsActive = true;
			rearHandle.DrawVertical(drawer, new PointF(0, GetCarriageLength()), rearLength, -10, 20);
		}

		private void DrawLayoutDimensions(IGraphics2D drawer)
		{
			DrawLayoutDimensionWidth(drawer);
			DrawLayoutDimensionShelvingLength(drawer);
			DrawLayoutDimensionCarriageLength(drawer);
			DrawLayoutDimensionFront(drawer);
			DrawLayoutDimensionRear(drawer);
		}

		private void DrawLayoutDimensionShelvingLength(IGraphics2D drawer)
		{
			// Shelving length runs from 0 to the carriage length.
			GetAnnotationManager().Annotations().DimCarriageLength.DrawVertical(drawer, new PointF(0, 0), GetCarriageLength(), -10);
		}

		private void DrawLayoutDimensionWidth(IGraphics2D drawer)
		{
			GetAnnotationManager().Annotations().DimFullWidth.DrawHorizonal(drawer, new PointF(0, GetCarriageLength()), Width, 25);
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
			// The selection mark is drawn after the row contents.
			row.DrawSelected(drawer, 0, 0);
		}

		private void DrawLayoutRowAisle(IGraphics2D drawer, Row row)
		{
			Dimension2D dimension = row.GetDimensionWidth();
			PointF point = row.Zone.TopLeft;
			// The aisle width dimension runs along its zone's top-left edge, offset by 15.
			dimension.DrawHorizonal(drawer, point, row.Width, 15);
		}

		private void DrawLayoutRowCarriageDimension(IGraphics2D drawer, Row row)
		{
			Carriage carriage = row.Carriages.First;
			if (carriage == null)
			{
				return;
			}
			Dimension2D dimension = row.GetDimensionWidth();
			PointF point = carriage.Zone.TopLeft;
			// The dimension spans the carriage body only, starting past the left space.
			point.X += carriage.GetLeftSpace();
			dimension.DrawHorizonal(drawer, point, carriage.GetCarriageWidth(), 15);
		}

		private void DrawLayoutRowCarriages(IGraphics2D drawer, Row row)
		{
			foreach (Carriage carriage in row.Carriages)
			{
				DrawLayoutCarriage(drawer, carriage);
			}
			DrawLayoutRowCarriageDimension(drawer, row);
		}

		private void DrawLayoutRows(IGraphics2D drawer)
		{
			foreach (Row row in Rows)
			{
				DrawLayoutRow(drawer, row);
			}
		}

		private void DrawLayoutWarning(IGraphics2D drawer)
		{
			// The warning shows only when no shelving is chosen and ShowRackingNotIncluded is on.
			if (GeneralOption.Shelving != "")
			{
				return;
			}
			if (!ShowRackingNotIncluded.Value)
			{
				return;
			}
			drawer.Save();
			drawer.TextHeight = 15;
			// Semi-transparent red text, centred in the zone and turned 45 degrees.
			drawer.SetTextColor(Color.FromArgb(100, Color.Red));
			drawer.Translate(Zone.Width / 2, Zone.Height / 2);
			drawer.Rotate(45);
			drawer.IsTextRotated = true;
			drawer.DrawText(0, 0, "Racking not Included", false);
			drawer.IsTextRotated = false;
			drawer.Restore();
		}

		private void DrawSideSectionRail(IGraphics2D drawer)
		{
			float height = GetFalseFloorHeight();
			drawer.Save();
			// The rail is 4 wide and centred, as tall as the false floor, which is zero for rails
			// other than top mounted.
			drawer.DrawRectangle(-2, 0, 4, height, Color.Black, Color.Black);
			drawer.Restore();
		}

		private void DrawSideSectionRailAndWheel(IGraphics2D drawer)
		{
			drawer.Save();
			DrawSideSectionRail(drawer);
			// The wheel sits on top of the rail.
			drawer.Translate(0, GetFalseFloorHeight());
			DrawSideSectionWheel(drawer);
			drawer.Restore();
		}

		private void DrawSideSectionWheel(IGraphics2D drawer)
		{
			float height = GetWheelsGapHeight();
			drawer.Save();
			drawer.DrawRectangle(-1, 0, 2, height, Color.Black, Color.White);
			drawer.Restore();
		}

		#region Utility

		private static ElevationContext GetElevationContext(Section section)
		{
			return new SectionElevationContext(section);
		}

		#endregion

		private List<TrolleyType> GetTrolleyTypes(Carriage carriage)
		{
			// Starter, then one Adder per section, with the last Adder swapped for an end type. 3
			// sections give Starter, Adder, Adder, Ender (or EnderDualAccess). The list has one
			// more entry than there are sections, which ProcessTrolleys relies on; with zero
			// sections only the end type remains.
			List<TrolleyType> types = new List<TrolleyType>
			{
				TrolleyType.Starter
			};
			types.AddRange(carriage.Sections.Select(section => TrolleyType.Adder));
			types.RemoveAt(types.Count - 1);
			types.Add(GeneralOption.DualAccess ? TrolleyType.EnderDualAccess : TrolleyType.Ender);
			return types;
		}

		private void ProcessTrolleys(Carriage carriage, Action<TrolleyType, TrolleyType, float> action)
		{
			List<TrolleyType> types = GetTrolleyTypes(carriage);
			// Each section gets the type pair at its two ends and its own height.
			for (int i = 0; i < carriage.Sections.Count; i++)
			{
				action(types[i], types[i + 1], carriage.Sections[i].Height);
			}
		}

		private void RenderCarriage(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			// The carriage body frame sits past the left space and back by ExtraBack.
			// RenderShelving later moves forward by ExtraFront.
			drawer.Translate(carriage.GetLeftSpace(), 0, 0);
			drawer.Translate(0, -carriage.ExtraBack, 0);
			RenderCarrier(drawer, carriage);
			RenderFront(drawer, carriage);
			RenderRear(drawer, carriage);
			RenderShelving(drawer, carriage);
			drawer.Restore();
		}

		private void RenderCarrier(IDrawer3D drawer, Carriage carriage)
		{
			// The carrier is a box of the carriage width, total length and carriage height.
			drawer.DrawCube(0, 0, 0, carriage.GetCarriageWidth(), carriage.GetCarriageTotalLength(), GetCarriageHeight());
			if (!carriage.IsTandem)
			{
				return;
			}
			// Tandem carriages add one bar per section across the flue spacer plus 2. The bars sit
			// on the left side at half carriage height, stepped by section height.
			float spacer = carriage.FlueSpacer.Value + 2;
			drawer.Save();
			drawer.Translate(-spacer, 0, GetCarriageHeight() / 2);
			foreach (Section section in carriage.Sections)
			{
				drawer.DrawCube(0, -1, -1, spacer, 2, 2);
				drawer.Translate(0, section.Height, 0);
			}
			drawer.Restore();
		}

		private void RenderFront(IDrawer3D drawer, Carriage carriage)
		{
			// Front handle parts go only on mobile single carriages.
			RenderFrontRear(drawer, carriage, carriage.IsMobile && !carriage.IsTandem);
		}

		private void RenderFrontBumper(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			drawer.SetMaterial(GetSystemMaterial());
			// The bumper box lies just ahead of y 0.
			drawer.DrawCube(0, -FrontBumperDepth, 0, carriage.GetCarriageWidth(), FrontBumperDepth, GetCarriageHeight());
			drawer.Restore();
		}

		private void RenderFrontColumn(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			drawer.SetMaterial(GetSystemMaterial());
			// The column box is centred on the carriage and set forward by ColumnOffset plus
			// ColumnDepth.
			drawer.Translate(carriage.GetCarriageWidth() / 2, 0, 0);
			// Reanchor center of cube at the top
			drawer.Translate(-ColumnWidth / 2, -(ColumnOffset + ColumnDepth), 0);
			drawer.DrawCube(0, 0, 0, ColumnWidth, ColumnDepth, ColumnHeight);
			// Column labels
			float labelOffsetX = 0.4375f;
			drawer.Save();
			// Labels are turned up onto the column's front face.
			drawer.Translate(labelOffsetX, 0, ColumnHeight - 3 - labelOffsetX);
			drawer.Rotate(90, 1, 0, 0);
			drawer.DrawLabel(TortatiaResources.C38_720_002, TortatiaLabelWidth, TortatiaLabelHeight);
			drawer.Restore();
			drawer.Save();
			drawer.Translate(0, 0, BottomHandleHeight);
			drawer.Rotate(90, 1, 0, 0);
			drawer.Rotate(-90, 0, 0, 1);
			drawer.Translate(7.25, 4.9375, 0);
			drawer.DrawLabel(TortatiaResources.C38_719_011, GrowRakLabelWidth, GrowRakLabelHeight);
			drawer.Restore();
			drawer.Restore();
		}

		private void RenderFrontColumnSupport(IDrawer3D drawer, Carriage carriage)
		{
			ColumnSupport columnSupport = CreateColumnSupport(carriage);
			columnSupport?.Render(drawer);
		}

		private void RenderFrontHandle(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			// The handle sits at the carriage centre, on the column's outer face at HandleHeight,
			// turned 90 degrees about X.
			drawer.SetOrigin(carriage.GetCarriageWidth() / 2, -(ColumnOffset + ColumnDepth), HandleHeight, 90, 0, 0);
			MechanicalHandle.Render(drawer, ColorChart.GetMaterial(HandleColor.Value));
			drawer.Restore();
		}

		private void RenderFrontRear(IDrawer3D drawer, Carriage carriage, bool hasHandle)
		{
			RenderFrontBumper(drawer, carriage);
			// Without a handle only the bumper is drawn.
			if (!hasHandle)
			{
				return;
			}
			RenderFrontColumn(drawer, carriage);
			RenderFrontColumnSupport(drawer, carriage);
			RenderFrontHandle(drawer, carriage);
		}

		private void RenderRear(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			// The rear reuses the front routine after turning 180 degrees about Z at the far
			// corner. Its handle parts need dual access.
			drawer.SetOrigin(carriage.GetCarriageWidth(), carriage.GetCarriageTotalLength(), 0, 0, 0, 180);
			RenderFrontRear(drawer, carriage, carriage.IsMobile && !carriage.IsTandem && GeneralOption.DualAccess);
			drawer.Restore();
		}

		private void RenderShelving(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			drawer.Translate(0, carriage.ExtraFront, GetCarriageHeight());
			// Shelving is drawn on top of the carrier only when ShowRacking3D is on.
			if (ShowRacking3D.Value)
			{
				carriage.RenderShelving(drawer);
			}
			drawer.Restore();
		}

		private void ValidateCarriageLength()
		{
			// Lengths above 45 feet add an error.
			if (GeneralOption.CarriageLength.Value.FeetLength > 45)
			{
				MessageManager.Instance.AddError("GROW&ROLL 8MA: carriages longer than 45' require Tortatia's Design & Engineering approval");
			}
		}

		private static void ValidateCarriageWidth(Carriage carriage)
		{
			// Widths from 24 to 60 inclusive pass. Each carriage returned by GetAllCarriages that
			// falls outside adds its own error.
			if (carriage.GetCarriageWidth() < 24)
			{
				MessageManager.Instance.AddError("GROW&ROLL 8MA: cannot have mobile carriages width narrower than 24\"");
			}
			if (carriage.GetCarriageWidth() > 60)
			{
				MessageManager.Instance.AddError("GROW&ROLL 8MA: cannot have mobile carriages width wider than 60\"");
			}
		}

		private void ValidateCarriageWidths()
		{
			foreach (Carriage carriage in GetAllCarriages())
			{
				ValidateCarriageWidth(carriage);
			}
		}

		private Tortatia.Products.GrowNRoll.Components.ColumnSupport CreateColumnSupport(Carriage carriage)
		{
			// The support sits at height 33.22, spans the carriage width and takes the shelving
			// colour.
			ColumnSupport columnSupport = new ColumnSupport
			{
				Location = new global::MoDraw.Point(0, 0, 33.22),
				Width = carriage.GetCarriageWidth(),
				Color = carriage.GetShelvingColor(),
			};
			return columnSupport;
		}

		public override void SetDefaultShelfOption(Shelf shelf)
		{
			// Top shelves copy every option from TopShelfOptions and skip the base defaults.
			if (shelf.IsTop)
			{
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
				return;
			}
			base.SetDefaultShelfOption(shelf);
		}

		public override string GetShelfEditorTitle()
		{
			// Shelf titles read as beam titles through Globalization.SysString.
			return Foundation.Globalization.SysString("Beam Properties");
		}

		public override string GetShelfPositionTitle()
		{
			return Foundation.Globalization.SysString("Beam Position");
		}

		public override string GetShelfTypeTitle()
		{
			return Foundation.Globalization.SysString("Beam Type");
		}

		public override string GetShelfSupportTitle()
		{
			return Foundation.Globalization.SysString("Beam Support");
		}

		public override string GetShelfSideTitle()
		{
			return Foundation.Globalization.SysString("Beam Side");
		}

		#region LoopAir anti-collision check

		/// <summary>
		/// Tie-bar windows are 5 tall and 35 apart.
		/// </summary>
		private IList<(float minY, float maxY)> GetMissingTieBars()
		{
			// Definition des fenetres a eviter
			List<(float minY, float maxY)> all = new List<(float minY, float maxY)>
			{
				(-3, 2),
				(32, 37),
				(67, 72),
				(102, 107),
			};
			// Windows kept: 1 below height 48, 2 below 84, 3 below 120 and 4 otherwise, minus the
			// tier count. Height 90 with 1 tier keeps 3 - 1 = 2 windows, (-3, 2) and (32, 37). A
			// result of zero or less keeps none.
			float height = DefaultOption.Height.Value;
			int tiers = DefaultOption.Tiers;
			int length;
			// Exclusion des fenetres non concernees
			List<(float minY, float maxY)> currentList = new List<(float minY, float maxY)>();
			if (height < 48)
			{
				length = 1 - tiers;
			}
			else if (height < 84)
			{
				length = 2 - tiers;
			}
			else if (height < 120)
			{
				length = 3 - tiers;
			}
			else
			{
				length = 4 - tiers;
			}
			for (int i = 0; i < length; i++)
			{
				currentList.Add((all[i].minY, all[i].maxY));
			}
			return currentList;
		}

		private bool IsShelfCollisionTieBars(Shelf shelf)
		{
			// The shelf band is grown by the fan diameter plus 1.835, so it covers the shelf and
			// its fan clearance.
			RectangleF area = shelf.GetArea(false);
			// Danger area : between shelf and fan diameter
			area.Height += LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + 1.835f;
			RectangleF tieBar = new RectangleF(area.X, 0, area.Width, 0);
			List<(float minY, float maxY)> newTieBars = new List<(float minY, float maxY)>();
			newTieBars.AddRange(GetMissingTieBars());
			// Systems taller than 120 also check four higher windows from 118 to 228, still 35
			// apart.
			if (DefaultOption.Height.Value > 120)
			{
				newTieBars.AddRange(new List<(float minY, float maxY)>
				{
					(118, 123),
					(153, 158),
					(188, 193),
					(223, 228)
				});
			}
			// Any overlap with a window counts as a collision. One rectangle is reused, with its Y
			// and Height set per window.
			foreach ((float minY, float maxY) in newTieBars)
			{
				tieBar.Y = minY;
				tieBar.Height = maxY - minY;
				// Anti collision
				if (area.IntersectsWith(tieBar))
				{
					return true;
				}
			}
			return false;
		}

		private bool IsShelfCollisionBetween(Shelf shelf)
		{
			// Every other shelf in the default group is compared; the shelf itself is skipped by
			// reference.
			foreach (Shelf temporary in DefaultGroupShelf.Shelfs)
			{
				if (temporary == shelf)
				{
					continue;
				}
				// Both bands are grown by the same clearance before the overlap test.
				RectangleF area1 = temporary.GetArea(false);
				RectangleF area2 = shelf.GetArea(false);
				// Danger area : between beams
				area1.Height += 1.835f + LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
				area2.Height += 1.835f + LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
				// Anti collision
				if (area1.IntersectsWith(area2))
				{
					return true;
				}
			}
			return false;
		}

		#endregion
	}
}
