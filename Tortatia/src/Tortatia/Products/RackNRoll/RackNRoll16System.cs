/*
 * Models a rail-mounted compact shelving system. It arranges rows of carriages side by side,
 * derives the rails and grout from the carriage length, and turns that layout into a bill of
 * materials, 2D plan, front and side drawings, and a 3D render. Configure is the central step: it
 * sets bumpers, rebuilds Rails from the section widths, sizes Grout from those rails, and places
 * every row, carriage and section. DrawLayout, DrawRail and Render call Configure themselves
 * before drawing. Calculate and Validate do not, so they read whatever the last Configure left in
 * Rails, Grout and the carriage zones. Handle type, rail type and dual access decide which
 * columns, handles, covers and product codes appear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation.Canvas;
using Foundation.Data;
using Foundation.Drawing3D;
using Foundation.Windows;
using Tortatia.LoadComputation;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Objects;
using Tortatia.Products.RackNRoll.Components;
using Tortatia.Products.Shared;
using Tortatia.Utilities;
using ProductsNET;
using Utils.Core;
using Annotations = Tortatia.Products.Shared.Annotations;
using Utility = Tortatia.Utilities.Utility;

namespace Tortatia.Products.RackNRoll
{
	public class RackNRoll16System : GenericSystem, IRails, IProduct, ILoadComputation
    {
	    public const string Title = "RACK&ROLL 16 Industrial Compact Shelving";
		public const string Name = "RackNRoll16";
	    /// <summary>
	    /// Column, handle and bumper sizes used by the plan, elevation and 3D code. HandleDepth and
	    /// FrontBumperDepth also widen each carriage zone in GetCarriageZone, and the layout
	    /// dimensions add the same values.
	    /// </summary>
	    private const float ColumnWidth = 11f;
	    private const float ColumnHeight = 48f;
	    private const float ColumnDepth = 3.61f;
	    private const float ColumnOffset = 0.66f;
	    private const float HandleHeight = 39.5f;
	    private const float HandleDepth = 4.375f;
	    private const float FrontBumperDepth = 4f;
	    private const float CarriageHeight = 4.125f;

	    public enum HandleTypeEnum
	    {
		    BlackProw,
		    SafeCrank,
		    None
	    }

	    public enum RailTypeEnum
	    {
		    TopMounted,
		    Grooved,
		    Seismic
	    }

	    /// <summary>
	    /// Trolley positions along a carriage, built by GetTrolleyTypes and passed in pairs by
	    /// ProcessTrolleys.
	    /// </summary>
	    public enum TrolleyType
	    {
		    Starter,
		    Adder,
		    Ender,
		    EnderDualAccess
	    }

	    /// <summary>
	    /// Rebuilt on every Configure: ConfigureRails clears and refills Rails, and ConfigureGrout
	    /// then sizes Grout from the rail count.
	    /// </summary>
	    protected readonly Grout Grout = new Grout();
	    protected readonly ProductList<RackNRollRail> Rails = new ProductList<RackNRollRail>();

	    public Data<HandleTypeEnum> HandleType = new Data<HandleTypeEnum>(HandleTypeEnum.SafeCrank);

	    public Data<string> HandleColor = new Data<string>(ColorChart.Black.Name);
	    public Data<bool> NoGrout = new Data<bool>(false);
	    public Data<bool> HasTops = new Data<bool>(true);
		public Data<RailTypeEnum> RailType = new Data<RailTypeEnum>(RailTypeEnum.Grooved);
		public Data<bool> Show3DStoredObjects = new Data<bool>(true);
		public Data<bool> ShowRacking3D = new Data<bool>(true);
		public Data<bool> ShowRackingNotIncluded = new Data<bool>(true);

		/// <summary>
		/// Returns a new empty list on each read, so the system reports no child products.
		/// </summary>
		public IEnumerable<IProduct> Children => new List<IProduct>();
		public bool HasBlackProw => HandleType.Value == HandleTypeEnum.BlackProw;
		public bool HasSafeCrack => HandleType.Value == HandleTypeEnum.SafeCrank;
		/// <summary>
		/// Only BlackProw picks the BlackProw handle; SafeCrank and None both resolve to the
		/// SafeCrank handle here.
		/// </summary>
		private HandleAbstract MechanicalHandle => HasBlackProw ? (HandleAbstract) HandleCollection.BlackProw : (HandleAbstract) HandleCollection.SafeCrank;

        public override void AddRows()
        {
            // Every count starts at zero, so confirming the dialog without changes adds nothing.
            var view = new AddingRowsView
            {
                CountDoubleFaceMobile = { Value = 0 },
                CountSingleFaceMobile = { Value = 0 },
                CountDoubleFaceFixed = { Value = 0 },
                CountSingleFaceFixed = { Value = 0 },
                AisleCount = { Value = 0 }
            };

	        view.DisableFixes();
	        // A cancelled dialog leaves the rows untouched.
	        if (!ConfirmationView.ShowWindow("Add New Rows", view, 300, 200)) return;

	        // Mobile double- and single-face carriages are added first, then fixed ones, and
	        // aisles last, each group from its own count in the view.
	        AddCarriages(view.CountDoubleFaceMobile.Value, true, true);
	        AddCarriages(view.CountSingleFaceMobile.Value, false, true);
	        AddCarriages(view.CountDoubleFaceFixed.Value, true, false);
	        AddCarriages(view.CountSingleFaceFixed.Value, false, false);
	        AddAisles(view.AisleCount.Value, view.AisleWidth.Value);
        }

		public void Build()
		{
			// Forces both closing partitions, removes the floor and ramp options, and copies
			// HasTops into the tops and canopy options before Configure reads them.
			GeneralOption.ClosingPartitions.Kind = ClosingPartitionOption.ClosingPartitionEnum.BOTH;
			GeneralOption.FloorOption.Exists = false;
			GeneralOption.RampOption.Exists = false;
			GeneralOption.Tops.Value = HasTops.Value;
			GeneralOption.CanopyTopType.Value = HasTops.Value ? CanopyTop.TypeEnum.Full : CanopyTop.TypeEnum.None;

			Initialize();
			Configure();
			// Drawing the plan into a FakeGraphics2D drawer runs the DrawLayout pass, which calls
			// Configure again and positions the dimensions, as part of building.
			DrawPlan(new FakeGraphics2D());
		}

		/// <summary>
		/// Does not call Configure, so the rail and grout quantities come from the last
		/// configuration. Rails must be quoted before carriages, because several carriage
		/// quantities scale with Rails.Count.
		/// </summary>
		public override void Calculate(BOM quote)
		{
			quote.SetSystemName(GetName());
			Rails.Calculate(quote);
			Grout.Calculate(quote);
			CalculateEndBumpers(quote);
			CalculateCarriages(quote);
		}

		public override void Configure()
		{
			// The base configuration runs first. ConfigureRails must come before ConfigureGrout,
			// which multiplies the rail length by Rails.Count.
			base.Configure();
			ConfigureBumpers();
			ConfigureRails();
			ConfigureGrout();
			ConfigureRows();
		}

		public override void ConfigurePanel(FrontRearPanel panel, Carriage carriage)
		{
			// Every front and rear panel is switched off through a custom value, whatever the
			// carriage.
			panel.Exists.SetCustomValue(false);
		}

		public static Dictionary<HandleTypeEnum, string> CreateHandleTypes()
		{
			// Only SafeCrank is offered; BlackProw and None are left out of this choice list.
			var list = new Dictionary<HandleTypeEnum, string>();
			list.Add(HandleTypeEnum.SafeCrank, "SafeCrank");
			return list;
		}
        
		public static Dictionary<RailTypeEnum, string> CreateRailTypes()
		{
			var list = new Dictionary<RailTypeEnum, string>();
			list.Add(RailTypeEnum.TopMounted, "Top Mounted");
			// Grooved rails are shown to the user as "Embedded".
			list.Add(RailTypeEnum.Grooved, "Embedded");
			list.Add(RailTypeEnum.Seismic, "Seismic");
			return list;
		}

		public override void DrawFront(IGraphics2D drawer)
		{
		}

		public override void DrawFrontView(IGraphics2D drawer)
		{
			DrawFrontViewFloor(drawer);
			DrawFrontViewRails(drawer);
			DrawFrontViewSystem(drawer);
		}

		public void DrawLayout(IGraphics2D drawer)
		{
            Configure();
			
            // Rails are drawn under the rows; dimensions and the warning text are drawn last, on
            // top.
            Rails.DrawLayout(drawer);
			DrawLayoutRows(drawer);
			DrawLayoutDimensions(drawer);
			DrawLayoutWarning(drawer);
		}

		public override void DrawRail(IGraphics2D drawer)
		{
			Configure();

			Rails.DrawLayout(drawer);
			var annotations = GetAnnotationManager().Annotations();
			// For each rail pair that ForEachTwin passes, the vertical dimension at railA's index
			// spans from railA to railB. Its text sits midway at x -10: rails at 0 and 36 put the
			// text at 18.
			Utility.ForEachTwin(Rails, (railA, railB) =>
			{
				var dimRailX = annotations.DimRailX.GetSafe(Rails.IndexOf(railA));
				dimRailX.PtA.Create(0, railA.Position);
				dimRailX.PtB.Create(0, railB.Position);
				dimRailX.PtText.Create(-10, railA.Position + (railB.Position - railA.Position) / 2);
				dimRailX.eDimension = Dimension2D.EnumDimension.Vertical;
				dimRailX.IsActive = true;
				dimRailX.Draw(drawer);
			});

			Dimension2D dimFullWidth = annotations.DimTopRail;
			dimFullWidth.IsActive = true;
			dimFullWidth.DrawHorizonal(drawer, new PointF(0, GetCarriageLength()), Width, 25);

			// DrawLayoutDimensionRear turns this named dimension on; the rail view turns it off
			// again after drawing.
			GetNamedDimension("RearHandle").IsActive = false;
		}

		public override void DrawSide(IGraphics2D drawer)
		{
		}

	    public override void DrawSideSectionRail(IGraphics2D drawer, float x, Section section)
	    {
		    // The rail and wheel profile is drawn at x, then again one section height further
		    // along, since the second Translate adds to the first.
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
            // Starts from the carriage zone but takes its height from GetHeight, then grows it at
            // both ends.
            var rect = new RectangleF
            {
	            X = carriage.Zone.X,
                Y = carriage.Zone.Y,
                Width = carriage.Zone.Width,
                Height = carriage.GetHeight()
            };

			// With ExtraFront 2, the front grows by 2 + 4 + 4.375 = 10.375. With ExtraBack 2 and
			// no dual access, the back grows by 2 + 4 = 6. Y moves up by 10.375 and the height
			// grows by 16.375.
			float extraFront = carriage.ExtraFront + FrontBumperDepth + HandleDepth;
			float extraBack = carriage.ExtraBack + 4 + (DualAccess ? HandleDepth : 0);
			rect.Y -= extraFront;
			rect.Height += extraFront + extraBack;
            return rect;
		}

		public override string GetCoreName()
		{
			return Name;
		}

		public override float GetFloorHeight()
		{
			// The false floor is 0.375 on top-mounted rails and 0 otherwise, so the floor height
			// is 0.625 or 0.25.
			return GetFalseFloorHeight() + .25f;
		}

		public override string GetRailComment()
		{
			return "";
		}

		public float GetRailLength()
		{
			// Rounds the zone width up, for example 100.2 becomes 101. Every rail gets this same
			// length.
			return MathService.Ceiling(Zone.Width);
		}

		public override GenericCollection<Rail> GetRails()
		{
			var list = new GenericCollection<Rail>();
			// Converts each RackNRollRail to a generic Rail. Only the rail at index 0 is marked as
			// the front rail.
			list.AddRange(Rails.Select(x=>new Rail
			{
				Position = x.Position,
				Length = GetRailLength(),
				FloorHeight = 0,
				HasAntiTip = false,
				HasSmartTrack = false,
				IsFront = Rails.IndexOf(x) == 0
			}));

			return list;
		}

	    public override PointF GetRailsRearPoint()
	    {
		    return new PointF(0,0);
	    }

		public override bool HasFloor()
		{
			return true;
		}

	    public override void InitializeFeatures()
	    {
		    base.InitializeFeatures();
		    // Removes the section properties feature from the base feature set.
		    RemoveFeature("SHOW_SECTION_PROPERTIES");
	    }

	    public override void Render(IDrawer3D drawer)
	    {
		    // The stored-objects 3D flag holds only for this render and is set back to false at
		    // the end.
		    StoredObjects.Show3D = Show3DStoredObjects.Value;
		    // Reconfigures first, so the render matches the current options and rows.
		    Configure();

		    drawer.SetMaterial(GetSystemMaterial());
		    Rails.Render(drawer);
		    RenderCarriages(drawer);
		    base.Render(drawer);
		    StoredObjects.Show3D = false;
	    }

	    public override bool ShowCarriageProperties()
	    {
		    // Returns false without opening a dialog when no carriage is selected.
		    var selected = new List<Carriage>(ManagerRows.GetSelectedCarriages());
		    if (selected.Count == 0) return false;

		    var view = new CarriageView(selected);
		    if (ConfirmationView.ShowWindow("Carriage Properties", view, 400, 300))
		    {
			    // Changes are saved only when the dialog is confirmed.
			    view.Save();
				return true;			    
		    }

		    return false;
	    }

		public override System.Windows.Forms.DialogResult ShowProperties()
		{
			// Cancel leaves the system untouched; OK saves the view's edits into the system.
			var view = new RackNRoll16View(this);
			if (!ConfirmationView.ShowWindow(Title, view, 600, 500))
			{
                return global::System.Windows.Forms.DialogResult.Cancel;
			}

			view.Save();
            return global::System.Windows.Forms.DialogResult.OK;
		}

		public override string ToString()
		{
			return "RACK&ROLL 8MA";
		}

		public override void Validate()
		{
			// The base checks run first, then seismic rails, overall length and the width of each
			// carriage; each check only adds errors.
			base.Validate();
			ValidateSeismicRails();
			ValidateCarriageLength();
			ValidateCarriageWidths();
		}

		protected override bool HasSeismicRails()
		{
            // Only seismic rails count as seismic; top-mounted, grooved and any other value return
            // false.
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

		/// <summary>
		/// Left empty here: the rails are built by ConfigureRails during Configure.
		/// </summary>
		public override void InitializeRails()
		{
		}

		protected override void InitializeZone(bool doConfigure)
		{
			// Starts from an empty rectangle at the origin. RectangleF.Union uses the min and max
			// of both rectangles, so the result always includes the point (0,0).
			var rect = new RectangleF();
			if (doConfigure) Configure();
			foreach (var row in ManagerRows.Rows)
			{
				if (row.IsAisle)
				{
					// An aisle adds only its X extent, with a nominal height of 1.
					rect = RectangleF.Union(rect, new RectangleF(row.Zone.X, 0, row.Zone.Width, 1));
				}
				else
				{
					// Carriage rows add each carriage's zone including bumper and handle depth
					// from GetCarriageZone, so the zone reaches in front of y 0.
					rect = row.Carriages.Aggregate(rect, (current, carriage) => RectangleF.Union(current, GetCarriageZone(carriage)));
				}
			}

			// Keeps the union's size but moves it to the system X, and shifts Y by the union's
			// negative front offset.
			rect = new RectangleF(X, Y + rect.Y, rect.Width, rect.Height);
			// An empty system still gets a 100 by 50 zone so it can be drawn and selected.
			if (rect.Width.Equals(0)) rect.Width = 100;
			if (rect.Height.Equals(0)) rect.Height = 50;
			Zone = rect;
			Width = rect.Width;
		}

		protected override ItemComment GetLockingPin(Handle handle)
		{
			return new ItemComment("", "", "");
		}

		protected override void DrawElevationC_FrontRear(IGraphics2D drawer, float x, Section section)
		{
            // Draws only on mobile sections, at the front, or at the back when the system has dual
            // access.
            var isFront = section.IsFront();
            var isBack = section.IsBack() && DualAccess;
            if (!section.IsMobile()) return;
            if (!isFront && !isBack) return;
            drawer.Save();
            // Moves past the section length and the shelving's front and back extra, so the column
            // is drawn beyond the shelving's end in this elevation.
            drawer.Translate(x, GetFloorHeight());
            drawer.Translate(section.Length, 0);
            drawer.Translate(Shelving().GetExtraFrontBack(), 0);

	        drawer.DrawRectangle(0, 0, ColumnDepth, ColumnHeight, Color.Black, Color.White);

            // The handle is placed against the column's outer face at HandleHeight.
            drawer.Translate(ColumnDepth, HandleHeight);
	        MechanicalHandle.DrawElevationC(drawer, 0, 0, true);
            drawer.Restore();
		}

        protected override void DrawFrontCarriageFloor(IGraphics2D drawer, Carriage carriage)
        {
            var carriageWidth = carriage.GetCarriageWidth();
            var falseFloorHeight = GetFalseFloorHeight();
            // The black floor strip is 4 wider than the carriage and starts at -2, so it sticks
            // out 2 on each side.
            var currentWidth = carriageWidth + 4;
            drawer.Save();
            drawer.SetBackGround(Color.Black);
            drawer.FillRectangle(-2, 0, currentWidth, falseFloorHeight);
            drawer.Restore();
        }

        protected override void DrawFrontCarriageWheels(IGraphics2D drawer, Carriage carriage)
        {
            if (!carriage.IsMobile) return;
            var carriageWidth = carriage.GetCarriageWidth();
            drawer.Save();
            // Wheels are drawn 3 from each carriage edge. The centre height equals the radius
            // 1.78125, so each circle rests on the baseline.
            drawer.DrawCircle(3f, 1.78125f, 1.78125f, Color.Black, Color.White);
            drawer.DrawCircle(carriageWidth - 3f, 1.78125f, 1.78125f, Color.Black, Color.White);
            drawer.Restore();
        }

		protected override void DrawPlan(IGraphics2D drawer)
		{
			DrawLayout(drawer);
			DrawName(drawer);
		}

		protected override float GetFalseFloorHeight()
		{
            // Only top-mounted rails raise the floor, by 0.375; grooved and seismic rails sit
            // flush.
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
				// Each carriage is moved to its zone origin and lifted by 1 on the vertical axis
				// before it is rendered.
				drawer.Translate(carriage.Zone.X, carriage.Zone.Y, 1);
				RenderCarriage(drawer, carriage);
				drawer.Restore();
			}
		}

		private void DrawName(IGraphics2D drawer)
		{
			var zone = GenericService.Get(GetZone());
			// The name is placed 5.5 in from the system X and 8.5 above the bottom edge of the
			// zone.
			DrawName(drawer, X + 5.5f, zone.Y + zone.Height - 8.5f);
		}

		private void AddRail(float position)
		{
			// Each rail takes the system's current RailType and the common length from
			// GetRailLength.
			Rails.Add(new RackNRollRail
			{
				RailType = RailType,
				Position = position,
				Length = GetRailLength()
			});
		}

		private void CalculateCarriage(BOM quote, Carriage carriage)
		{
			// Trolleys, longerons, covers, handle mechanism, bumpers, anti-tips and shelving are
			// quoted in turn for one carriage.
			CalculateCarriageTrolleys(quote, carriage);
			CalculateCarriageLongerons(quote, carriage);
			CalculateCarriageCovers(quote, carriage);
			CalculateCarriageMecanisme(quote, carriage);
            CalculateCarriageBumpers(quote, carriage);
            CalculateCarriageAntitips(quote, carriage);
            CalculateCarriageShelving(quote, carriage);
		}

        private void CalculateCarriageAntitips(BOM quote, Carriage carriage)
        {
            // Anti-tip packs are added only for non-fixed carriages on seismic rails, one per
            // rail.
            if (carriage.IsFixe) return;
            if (RailType != RailTypeEnum.Seismic) return;
            quote.AddProduct(Rails.Count, "PACK.RR.AT");
        }

        private void CalculateCarriageBumpers(BOM quote, Carriage carriage)
        {
            if (!carriage.IsMobile) return;
            // Each mobile carriage gets two bumpers per rail, for example 6 for 3 rails.
            quote.AddProduct(Rails.Count * 2, "RR.BUMPS.010");
        }

        private void CalculateCarriageColumns(BOM quote, Carriage carriage)
        {
            // The column code depends on whether the handle is BlackProw; a column support is then
            // quoted for the same carriage.
            string code = HasBlackProw ? "RR.110.001" : "RR.110.010";
            quote.AddProduct(1, code);
            CreateColumnSupport(carriage)?.Calculate(quote);
		}

        private void CalculateCarriageCovers(BOM quote, Carriage carriage)
		{
            // The first block quotes the front side: a mobile, non-tandem carriage gets split
            // column covers, any other carriage gets a full cover.
            CalculateCarriageCoversLeftRight(quote, carriage);
            if (carriage.IsMobile && !carriage.IsTandem)
            {
                CalculateCarriageCoversColumn(quote, carriage);
            }
            else
            {
                CalculateCarriageCoversFull(quote, carriage);
            }

            // The second block quotes the rear side: split covers only when the system also has
            // dual access, otherwise a full cover.
            CalculateCarriageCoversLeftRight(quote, carriage);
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
            // Each split cover leaves room for the column: a carriage width of 36 gives (36 - 13)
            // / 2 = 11.5 per side.
            var f = (carriage.GetCarriageWidth() - 13) / 2;
            var s1 = ProductAPI.Format("RR.132.{0:0000_8TH}", f);
            var s2 = ProductAPI.Format("RR.130.{0:0000_8TH}", f);
            quote.AddProduct(1, s1);
            quote.AddProduct(1, s2);
		}

        private static void CalculateCarriageCoversFull(BOM quote, Carriage carriage)
        {            
            var s = ProductAPI.Format("RR.144.{0:0000_8TH}", carriage.GetCarriageWidth());
            quote.AddProduct(1, s);
		}

        private static void CalculateCarriageCoversLeftRight(BOM quote, Carriage carriage)
        {
            // Side covers are quoted only for mobile carriages.
            if (!carriage.IsMobile) return;
            quote.AddProduct(1, "RR.137.001");
            quote.AddProduct(1, "RR.136.001");
        }

        private static void CalculateCarriageLongerons(BOM quote, Carriage carriage)
		{
			// Quotes a longeron pair and reinforcements for each section of the carriage.
			foreach (var section in carriage.Sections)
			{
                CalculateSectionLongerons(quote, section);
			}
		}
        
        private void CalculateCarriageMecanisme(BOM quote, Carriage carriage)
        {
            // A mobile, non-tandem carriage gets one handle mechanism with its column, plus
            // shafts.
            if (carriage.IsMobile && !carriage.IsTandem)
            {
                CalculateCarriageMecanismeEnding(quote, carriage);
                CalculateCarriageShafts(quote, carriage);
            }

            // Dual access adds a second handle mechanism and column at the rear, but no extra
            // shafts.
            if (carriage.IsMobile && !carriage.IsTandem && DualAccess)
            {
                CalculateCarriageMecanismeEnding(quote, carriage);
            }
		}

        private void CalculateCarriageMecanismeEnding(BOM quote, Carriage carriage)
        {
            // BlackProw uses a fixed product; the SafeCrank product depends on the chosen handle
            // colour.
            string s = HasBlackProw ? "00.620.090.01" : HandleSafeCrank.GetProductFromColor(HandleColor.Value);
            quote.AddProduct(1, s);
            CalculateCarriageColumns(quote, carriage);
		}

		private void CalculateCarriages(BOM quote)
		{
			// Only the carriages returned by GetCarrierCarriages are quoted.
			var carriages = ManagerRows.GetCarrierCarriages();
			foreach (var carriage in carriages)
			{
				CalculateCarriage(quote, carriage);
			}
		}

        private void CalculateCarriageShafts(BOM quote, Carriage carriage)
        {
            ProcessTrolleys(carriage, 
	            (type1, type2, section) =>
	            {
		            // One shaft is quoted per section, sized to the section height minus 6.5: a
		            // height of 36 gives 29.5. The trolley types are passed in but not used.
		            quote.AddProduct(1, ProductAPI.Format("RR.418.{0:0000_8TH}", section - 6.5f));
	            });
        }

		private void CalculateCarriageShelving(BOM quote, Carriage carriage)
		{
            CalculateCarriageShelvingFixationPlate(quote, carriage);
            carriage.CalculateQuote(quote, true);
		}

        private void CalculateCarriageShelvingFixationPlate(BOM quote, Carriage carriage)
        {
            // Three rails on a double-face carriage give 6, and 12 plates are quoted. Shelving
            // options not listed in the switch add no plates.
            int count = Rails.Count * (carriage.IsDoubleFace ? 2 : 1);
            switch (GeneralOption.Shelving)
            {
                case "4DWideSpanOld":
                case "4DWideSpan":
                case "Dalmeto":
                case "":
                    quote.AddProduct(count * 2, "RR.160.XXX");
                    break;
		    }
		}

        private void CalculateCarriageTrolleys(BOM quote, Carriage carriage)
        {
            // A tandem carriage uses the tandem trolley set instead of the mobile set.
            if (carriage.IsTandem)
            {
                CalculateCarriageTrolleysTandem(quote, carriage);
                return;
            }

            CalculateCarriageTrolleysMobile(quote, carriage);
        }

        private void CalculateCarriageTrolleysMobile(BOM quote, Carriage carriage)
        {
            var s100 = ProductAPI.Format("RR.100.{0:0000_8TH}", carriage.GetCarriageWidth());
            // The second end trolley's code depends on dual access. Intermediate trolleys number
            // Rails.Count - 2, so 4 rails give 2.
            var s10x = ProductAPI.Format(GeneralOption.DualAccess ? "RR.104.{0:0000_8TH}" : "RR.102.{0:0000_8TH}", carriage.GetCarriageWidth());
            var s101 = ProductAPI.Format("RR.101.{0:0000_8TH}", carriage.GetCarriageWidth());
            quote.AddProduct(1, s100);
            quote.AddProduct(1, s10x);
            quote.AddProduct(Rails.Count - 2, s101);
        }

        private void CalculateCarriageTrolleysTandem(BOM quote, Carriage carriage)
        {
            // A tandem carriage gets one trolley, one RR.340 part and one SR32 part per rail.
            var s103 = ProductAPI.Format("RR.103.{0:0000_8TH}", carriage.GetCarriageWidth());
            quote.AddProduct(Rails.Count, s103);
            quote.AddProduct(Rails.Count, "RR.340.XXXX");
            quote.AddProduct(Rails.Count, "SR32.501.XXX");
        }

        private void CalculateEndBumpers(BOM quote)
        {
            // End bumpers are counted once per system, two per rail.
            quote.AddProduct(Rails.Count * 2, "RR.191.001");
        }

		private static void CalculateSectionLongerons(BOM quote, Section section)
        {
            // Sections in the first length range get a pair of RR.115 longerons, those in the
            // second range a pair of RR.117. A section outside both ranges gets no longerons.
            if (VRange.IsBetween(section.Length, 0, 118))
            {
                quote.AddProduct(2, ProductAPI.Format("RR.115.{0:0000_8TH}", section.Length));
            }

            if (VRange.IsBetweenOpenClose(section.Length, 118, 144))
            {
                quote.AddProduct(2, ProductAPI.Format("RR.117.{0:0000_8TH}", section.Length));
            }

            CalculateSectionRenforts(quote, section);
		}

        private static void CalculateSectionRenforts(BOM quote, Section section)
        {
	        // The reinforcement code is sized by the carriage width, not the section length.
	        var width = section.Carriage.GetCarriageWidth();
            var s = ProductAPI.Format("RR.107.{0:0000_8TH}", width);

            // The lower bound reuses ColumnHeight, 48. Sections from 48 to 118 get one
            // reinforcement and those in the 118 to 144 range get two.
            if (VRange.IsBetween(section.Length, ColumnHeight, 118))
            {
                quote.AddProduct(1, s);
            }

            if (VRange.IsBetweenOpenClose(section.Length, 118, 144))
            {
                quote.AddProduct(2, s);
            }
        }

        private void ConfigureBumpers()
        {
            // The bumper option is forced to 1 on every Configure.
            GeneralOption.Bumper.Value = 1;
        }

        private void ConfigureCarriage(Carriage carriage, float positionX)
        {
            carriage.Zone.X = positionX;
            // The zone width is the full width, including the side spaces.
            carriage.Zone.Width = carriage.GetFullWidth();
            carriage.Zone.Height = carriage.GetCarriageLength2();
            carriage.Width = carriage.Zone.Width;
            carriage.Height = carriage.Zone.Height;

            // Sections are stacked along y from 0: heights 36 and 36 give section zones at y 0 and
            // y 36. Each zone starts after the left space, while section.Width takes the carriage
            // width.
            var y = 0f;
            foreach (Section section in carriage.Sections)
            {
                section.Zone = new RectangleF(
                    positionX + carriage.GetLeftSpace(), 
                    y, 
                    carriage.Width,
                    section.GetHeight());
                section.Width = carriage.GetCarriageWidth();
                y += section.GetHeight();
            }
        }

		private void ConfigureGrout()
		{
			// Grout is included unless NoGrout is set. Its length is the rail length times the
			// rail count, which requires ConfigureRails to have run.
			Grout.Included = !NoGrout.Value;
			Grout.RailType = RailType;
			Grout.Length = GetRailLength() * Rails.Count;
		}

		private void ConfigureRails()
		{
			// Rails go at 0 and then at each running total of the section widths: widths 36 and 36
			// give rails at 0, 36 and 72, one more rail than sections.
			GenericCollection<float> positions = GeneralOption.CarriageLength.Value.GetSectionWidths();
			var position = 0f;
			
			Rails.Clear();
			AddRail(position);
			foreach (float width in positions)
			{
				position += width;
				AddRail(position);
			}
		}

		private void ConfigureRow(Row row, float positionX)
		{
			// The parent is set again on every Configure.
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
            // An aisle is as tall as the carriage length.
            row.Zone.Height = GetCarriageLength();
            row.Height = row.Zone.Height;
        }

        private void ConfigureRowCarriages(Row row, float positionX)
        {
            // The tandem state is applied to the row before IsTandem() is read, so the branch
            // follows the carriage's current HasTandem option.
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
            row.Zone.Width = 0;
            row.Zone.Height = 0;

            // Only the first carriage is placed; a row without carriages keeps a zero-size zone.
            var carriage = row.Carriages.FirstOrDefault();
            if (carriage == null) return;

            var currentWidth = carriage.GetFullWidth();
            if (row.IsTandem() && !carriage.IsTandem) currentWidth += carriage.FlueSpacer.Value;

            ConfigureCarriage(carriage, positionX);

            row.Zone.Width += currentWidth;            
            row.Zone.Height = Math.Max(row.Zone.Height, carriage.Zone.Height);
            row.Width = row.Zone.Width;
            row.Height = row.Zone.Height;
        }

        private void ConfigureRowCarriagesTandem(Row row, float positionX)
        {
            row.Zone.X = positionX;
            row.Zone.Width = 0;
            row.Zone.Height = 0;

            // Works on a reversed copy, so carriageA is the row's last carriage. At least two
            // carriages are expected.
            var list = row.Carriages.RevertedClone();
            var carriageA = list[0];
            var carriageB = list[1];

            var spaceA = carriageA.GetLeftSpace() + carriageA.GetCarriageWidth();
            var spaceB = carriageB.GetCarriageWidth() + carriageB.GetRightSpace();
            var spaceC = carriageA.FlueSpacer.Value;

            ConfigureCarriage(carriageA, positionX);
            // carriageB starts after A's left space, width and the flue spacer, less B's own left
            // space. With A having left space 2 and width 36, and a flue of 6, B starts 44 - B's
            // left space from the row start.
            positionX += spaceA + spaceC - carriageB.GetLeftSpace();
            ConfigureCarriage(carriageB, positionX);

            // The row width is spaceA + flue + spaceB. With B having width 36 and right space 2,
            // that is 38 + 6 + 38 = 82.
            row.Zone.Width = spaceA + spaceC + spaceB;
            row.Zone.Height = Math.Max(row.Zone.Height, carriageA.Zone.Height);
            row.Zone.Height = Math.Max(row.Zone.Height, carriageB.Zone.Height);
            row.Width = row.Zone.Width;
            row.Height = row.Zone.Height;
        }

		private void ConfigureRows()
		{
			// Rows are placed left to right: widths 40 and 30 put the rows at 0 and 40.
			var position = 0f;
			foreach (Row row in Rows)
			{
				ConfigureRow(row, position);
			    position += row.Zone.Width;
			}
		}

		private static void ConfigureRowTandem(Row row)
		{
			var carriage = row.Carriages.FirstOrDefault();
			if (carriage == null) return;
			// HasTandem decides both the carriage flag and whether the row is reshaped into a
			// tandem or a single carriage.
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
			// The elevation context comes from the carriage's first section only.
			var sectionContext = GetElevationContext(carriage.Sections.First);

			drawer.Save();
			drawer.Translate(carriage.GetLeftSpace(), 0);
			DrawFrontCarriage(drawer, carriage);
			// The shelving is drawn 5 above the carriage base.
			drawer.Translate(0, 5);
			carriage.Shelving().DrawFront(drawer, sectionContext);
			if (carriage.IsMobile && !carriage.IsTandem)
			{
			    DrawFrontViewColumn(drawer, carriage);
			}

			drawer.Restore();			
		}

		private void DrawFrontViewColumn(IGraphics2D drawer, Carriage carriage)
		{
            drawer.Save();
			// Centres the column across the carriage: a width of 36 gives (36 - 11) / 2 = 12.5.
			// The column starts 3 below the shelving origin set by the caller.
			drawer.Translate((carriage.GetCarriageWidth() - ColumnWidth) / 2, -3);
			drawer.DrawRectangle(0, 0, ColumnWidth, ColumnHeight, Color.Black, Color.White);
            // The handle is drawn at 5.5, half the column width, and at HandleHeight.
            MechanicalHandle.DrawElevationA(drawer, 5.5f, HandleHeight, false, false);
			drawer.Restore();
		}

		private void DrawFrontViewFloor(IGraphics2D drawer)
		{
			drawer.DrawRectangle(0, -1, Width, 1, Color.Black, Color.Black);
		}

		private void DrawFrontViewRails(IGraphics2D drawer)
		{
			// A zero-height rectangle at 1.375, which draws as a line marking the rails across the
			// full width.
			drawer.DrawRectangle(0f, 1.375f, Width, 0f);
		}

		private void DrawFrontViewSystem(IGraphics2D drawer)
		{
			drawer.Save();
			// Carriages are drawn side by side; each Translate adds to the last, inside one
			// Save/Restore.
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
            // The carriage itself is drawn in shifted coordinates. The selection marks are drawn
            // after Restore, because they use the zone's absolute positions.
            drawer.Translate(carriage.Zone.X + carriage.GetLeftSpace(), 0);

			DrawLayoutCarriageDirect(drawer, carriage);
			drawer.Restore();
			DrawLayoutCarriageSelected(drawer, carriage);
		}

		private static void DrawLayoutCarriageBumper(IGraphics2D drawer, Carriage carriage)
		{
			drawer.DrawRectangle(0, -FrontBumperDepth, carriage.GetCarriageWidth(), FrontBumperDepth, Color.Black, Color.White);
		}

		private static void DrawLayoutCarriageColumn(IGraphics2D drawer, Carriage carriage)
		{
			drawer.Save();
		    // The column sits centred in front of the bumper, pulled back by ColumnDepth +
		    // ColumnOffset = 4.27.
		    drawer.Translate((carriage.GetCarriageWidth() - ColumnWidth) / 2f, -ColumnDepth - ColumnOffset);
			drawer.DrawRectangle(0, 0, ColumnWidth, ColumnDepth + ColumnOffset, Color.Black, Color.White);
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
            // Moves up by ExtraFront, so the bumper and column sit in front of the shelving's
            // extra depth.
            drawer.Translate(0, -carriage.ExtraFront);

            DrawLayoutCarriageBumper(drawer, carriage);
            // Only mobile, non-tandem carriages show a column and handle at the front.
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
            // Moves to the far corner and rotates by 180, so the rear is drawn with the same
            // front-facing code.
            drawer.TranslateRotate(carriage.GetCarriageWidth(), carriage.Height, 180);
            DrawLayoutCarriageRear(drawer, carriage);
            drawer.Restore();
		}

        private void DrawLayoutCarriageHandle(IGraphics2D drawer, Carriage carriage)
        {
            var x = carriage.GetCarriageWidth() / 2f;
            // The handle is centred on the carriage, on the column's outer face at -4.27.
            MechanicalHandle.DrawPlan(drawer, x, -ColumnDepth - ColumnOffset, true);
		}

        private void DrawLayoutCarriageRear(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();
            drawer.Translate(0, -carriage.ExtraBack);
            DrawLayoutCarriageBumper(drawer, carriage);

            // The rear column and handle appear only with dual access; the bumper is always drawn.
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
			foreach (var section in carriage.Sections)
			{
				var zone = section.Zone;
				section.DrawSelected(drawer, zone.X, zone.Y);
			}
		}

		private static void DrawLayoutCarriageShelving(IGraphics2D drawer, Carriage carriage)
		{
			carriage.Shelving().DrawLayout(drawer, carriage);
		}

        private void DrawLayoutDimensionCarriageLength(IGraphics2D drawer)
        {
            // Both values read the same shelving extra, so the dimension starts at -extra and
            // spans the length plus twice that: a length of 120 with an extra of 2 spans 124 from
            // -2.
            var shelvingExt = Shelving().GetExtraFrontBack();
            var a = Shelving().GetExtraFrontBack();
            GetAnnotationManager().Annotations().DimFullLength.DrawVertical(drawer, new PointF(0, -a),
				GetCarriageLength() + a + shelvingExt, -30);
        }

        private void DrawLayoutDimensionFront(IGraphics2D drawer)
        {
            // Spans the shelving extra, the 4 bumper depth and the 4.375 handle depth in front of
            // y 0.
            var extraHeight = Shelving().GetExtraFrontBack() + FrontBumperDepth + HandleDepth;
			GetAnnotationManager().Annotations().DimHandleLength.DrawVertical(drawer, new PointF(0, -extraHeight),
                extraHeight, -10f, 0);
        }

        private void DrawLayoutDimensionRear(IGraphics2D drawer)
        {
            // At the rear, handle depth counts only with dual access. This dimension is turned on
            // here and turned off in DrawRail.
            var extraHeight = Shelving().GetExtraFrontBack() + FrontBumperDepth + (DualAccess ? HandleDepth : 0);
            var dimension = GetNamedDimension("RearHandle");
			dimension.IsActive = true;
			dimension.DrawVertical(drawer, new PointF(0, GetCarriageLength()), extraHeight, -10f, 20f);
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
            GetAnnotationManager().Annotations().DimCarriageLength.DrawVertical(drawer, new PointF(0, 0),
                GetCarriageLength(), -10, 0);
        }

        private void DrawLayoutDimensionWidth(IGraphics2D drawer)
        {
			Dimension2D dimFullWidth = GetAnnotationManager().Annotations().DimFullWidth;
            dimFullWidth.DrawHorizonal(drawer, new PointF(0, GetCarriageLength()), Width, 25);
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

			// Selection marks are drawn for aisle and carriage rows alike.
			row.DrawSelected(drawer, 0, 0);			
		}

		private void DrawLayoutRowAisle(IGraphics2D drawer, Row row)
		{
			Dimension2D dimension = row.GetDimensionWidth();
			PointF location = row.Zone.TopLeft;
			dimension.DrawHorizonal(drawer, location, row.Width, 15);
		}

	    private void DrawLayoutRowCarriageDimension(IGraphics2D drawer, Row row)
	    {
		    // Only the first carriage is measured, from the end of its left space across its
		    // carriage width.
		    var carriage = row.Carriages.First;
		    if (carriage == null) return;
		    Dimension2D dimension = row.GetDimensionWidth();
		    PointF origin = carriage.Zone.TopLeft;
		    origin.X += carriage.GetLeftSpace();
		    dimension.DrawHorizonal(drawer, origin, carriage.GetCarriageWidth(), 15);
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
			// The warning appears only when no shelving option is set and ShowRackingNotIncluded
			// is on.
			if (GeneralOption.Shelving != "") return;
			if (!ShowRackingNotIncluded.Value) return;
            drawer.Save();
			drawer.TextHeight = 15;
			drawer.SetTextColor(Color.FromArgb(100, Color.Red));
			// The text is centred on the zone, rotated 45 degrees and drawn in semi-transparent
			// red. The rotated-text flag is cleared before Restore.
			drawer.Translate(Zone.Width / 2, Zone.Height / 2);
            drawer.Rotate(45);
            drawer.IsTextRotated = true;
            drawer.DrawText(0, 0, "Racking not Included", false);
            drawer.IsTextRotated = false;
            drawer.Restore();
		}

        private void DrawSideSectionRail(IGraphics2D drawer)
        {
	        var h = GetFalseFloorHeight();
            drawer.Save();
            // A 4-wide rail block centred on x; its height is the false floor height, so it has no
            // height on grooved or seismic rails.
            drawer.DrawRectangle(-2, 0, 4, h, Color.Black, Color.Black);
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
            var h = GetWheelsGapHeight();
            drawer.Save();
            // A 2-wide wheel block centred on x, with the height from GetWheelsGapHeight.
            drawer.DrawRectangle(-1, 0, 2, h, Color.Black, Color.White);
            drawer.Restore();
        }

		private static ElevationContext GetElevationContext(Section section)
		{
            return new SectionElevationContext(section);
		}
        
		private List<TrolleyType> GetTrolleyTypes(Carriage carriage)
		{
            // Has one entry more than there are sections: 3 sections give Starter, Adder, Adder,
            // Ender. The last Adder is swapped for the ender type, which depends on dual access.
            var list = new List<TrolleyType> { TrolleyType.Starter };
            list.AddRange(carriage.Sections.Select(section => TrolleyType.Adder));
            list.RemoveAt(list.Count - 1);
            list.Add(GeneralOption.DualAccess ? TrolleyType.EnderDualAccess : TrolleyType.Ender);
            return list;
		}

        private void ProcessTrolleys(Carriage carriage, Action<TrolleyType, TrolleyType, float> action)
        {
            var list = GetTrolleyTypes(carriage);
            // Passes adjacent pairs with the section height: (Starter, Adder), (Adder, Adder),
            // (Adder, Ender) for 3 sections. The list always holds one more entry, so index i + 1
            // stays in range.
            for (var i = 0; i < carriage.Sections.Count; ++i)
            {
                action.Invoke(list[i], list[i + 1], carriage.Sections[i].Height);
            }
        }

		private void RenderCarriage(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();

			drawer.Translate(carriage.GetLeftSpace());
            // Moves past the left space and back by ExtraBack before the parts are drawn.
            drawer.Translate(0, -carriage.ExtraBack);

			RenderCarrier(drawer, carriage);
			RenderFront(drawer, carriage);
			RenderRear(drawer, carriage);
			RenderShelving(drawer, carriage);

			drawer.Restore();
		}

		private void RenderCarrier(IDrawer3D drawer, Carriage carriage)
		{
			// The carrier is a box as wide as the carriage, as long as its total length and
			// CarriageHeight tall.
			drawer.DrawCube(0, 0, 0, carriage.GetCarriageWidth(), carriage.GetCarriageTotalLength(), GetCarriageHeight());

            if (!carriage.IsTandem) return;

            //on va dessiner les petits connecteurs pour les carriages en tandem
            var tandemWidth = carriage.FlueSpacer.Value + 2;
			drawer.Save();
			drawer.Translate(-tandemWidth, 0, GetCarriageHeight() / 2);

			foreach (var section in carriage.Sections)
            {
				drawer.DrawCube(0, -1, -1, tandemWidth, 2, 2);
				drawer.Translate(0, section.Height, 0);
			}

			drawer.Restore();
		}

		private void RenderFront(IDrawer3D drawer, Carriage carriage)
		{
		    // The column, support and handle are added only for mobile, non-tandem carriages; the
		    // bumper is always drawn.
		    RenderFrontRear(drawer, carriage, carriage.IsMobile && !carriage.IsTandem);
		}

        private void RenderFrontBumper(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			drawer.SetMaterial(GetSystemMaterial());
			var carriageWidth = carriage.GetCarriageWidth();
			drawer.DrawCube(0, -FrontBumperDepth, 0, carriageWidth, FrontBumperDepth, GetCarriageHeight());
			drawer.Restore();
		}

        private void RenderFrontColumn(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			drawer.SetMaterial(GetSystemMaterial());
			drawer.Translate(carriage.GetCarriageWidth() / 2, 0, 0);
			// Same placement as in the plan: centred across the width and set back 4.27 in front
			// of the carriage.
			drawer.Translate(-(ColumnWidth / 2), -ColumnDepth - ColumnOffset, 0);
			drawer.DrawCube(0, 0, 0, ColumnWidth, ColumnDepth, ColumnHeight);
			drawer.Restore();
		}

        private void RenderFrontColumnSupport(IDrawer3D drawer, Carriage carriage)
        {
			CreateColumnSupport(carriage)?.Render(drawer);
        }

		private void RenderFrontHandle(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
            var width = carriage.GetCarriageWidth();
            var x = width / 2;
			var y = -ColumnDepth - ColumnOffset;
            // The origin is placed at the column face at HandleHeight, turned by 90 on the first
            // rotation value. The handle material follows HandleColor.
            drawer.SetOrigin(x, y, HandleHeight, 90, 0, 0);
            MechanicalHandle.Render(drawer, ColorChart.GetMaterial(HandleColor.Value));
			drawer.Restore();
		}

        private void RenderFrontRear(IDrawer3D drawer, Carriage carriage, bool hasHandle)
		{
			RenderFrontBumper(drawer, carriage);
            if (!hasHandle) return;

			RenderFrontColumn(drawer, carriage);
            RenderFrontColumnSupport(drawer, carriage);
            RenderFrontHandle(drawer, carriage);
		}

		private void RenderRear(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			// The origin moves to the far corner with a 180 rotation, so the front routine builds
			// the rear. The handle appears there only with dual access.
			drawer.SetOrigin(carriage.GetCarriageWidth(), carriage.GetCarriageTotalLength(), 0, 0, 0, 180);
            RenderFrontRear(drawer, carriage, carriage.IsMobile && !carriage.IsTandem && GeneralOption.DualAccess);
			drawer.Restore();
		}

		private void RenderShelving(IDrawer3D drawer, Carriage carriage)
		{
			drawer.Save();
			// Shelving sits on top of the carrier and after the front extra. Nothing is drawn when
			// ShowRacking3D is off.
			drawer.Translate(0, carriage.ExtraFront, GetCarriageHeight());
            if (ShowRacking3D.Value)
            {
                carriage.RenderShelving(drawer);
            }
			drawer.Restore();
		}

		private void ValidateCarriageLength()
		{
			// FeetLength above 50 adds an error.
			if (GeneralOption.CarriageLength.Value.FeetLength > 50)
			{
				AddError("RACK&ROLL 16 Industrial Compact Shelving cannot be longer than 50'");
			}
		}

		private void ValidateCarriageWidth(Carriage carriage)
		{
			// Both limits are checked on their own, so one carriage can report at most one of the
			// two errors.
			if (carriage.GetCarriageWidth() < 24)
			{
				AddError("RACK&ROLL 16 Industrial Compact Shelving cannot have mobile carriages width narrower than 24\"");
			}

            if (carriage.GetCarriageWidth() > 60)
            {
                AddError("RACK&ROLL 16 Industrial Compact Shelving cannot have mobile carriages width wider than 60\"");
            }
		}

		private void ValidateCarriageWidths()
		{
			foreach (var carriage in GetAllCarriages())
			{
				ValidateCarriageWidth(carriage);
			}
		}

        private ColumnSupport CreateColumnSupport(Carriage carriage)
        {
            // A new support is built on each call, at height 33.22 with the carriage's width and
            // shelving colour. Quoting and rendering both build it this way, so they match.
            return new ColumnSupport
            {
                Location = new global::MoDraw.Point(0, 0, 33.22),
                Width = carriage.GetCarriageWidth(),
                Color = carriage.GetShelvingColor()
            };
		}
	}
}
