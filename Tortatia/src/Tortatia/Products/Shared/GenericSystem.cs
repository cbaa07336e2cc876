/*
 * Models a storage layout built from rails plus rows that hold either carriages or aisles. It
 * drives editing, configuration, bill-of-materials pricing, load summaries and plan drawing for
 * that layout. Row edits go through ManagerRows, which the constructor builds over the Rows
 * collection. Configure runs a fixed chain of option adjustments and then hands off to the
 * shelving's own Configure. InitializeRails rebuilds Rails from running spacing totals and then
 * sets the anti-tip flags from the seismic zone. The drawing methods read rail positions, carriage
 * zones and shared annotation objects to place dimensions and comments, and CreateLoadComputation
 * gathers the figures that InitializeDetails formats into the summary text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDesigner.WinForms;
using Tortatia.Configurator;
using Tortatia.MoSystems.Core;
using Tortatia.MoSystems.UpFront;
using Tortatia.Products;
using Tortatia.LoadComputation;
using Serilog;
using Utils.Core;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products.Shared;
using MoDraw.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Abstract base for row-and-rail systems. Subclasses add the actual bill-of-materials lines
    /// through the two protected Calculate hooks, and they may override the rail, anti-tip, seismic
    /// and drawing members marked virtual.
    /// </summary>
    public abstract class GenericSystem : BaseSystem, IRows, IRails
    {
        public ColorOption ColorOption = new ColorOption();
        public bool AutoZoneColumn;
        public bool CustomRails;
        public CustomOption<bool> Column = new CustomOption<bool>();
        public string Details;
        public CustomOption<float> FlueSpacer = new CustomOption<float>(0);
        public bool FrontBumpers;
        public bool HandleWithoutLockWithEnglishLabel;
        public bool LozierShelving;
        public CustomOption<HandleOption> HandleOption = new CustomOption<HandleOption>();
        public bool TargetFrontBumpbers;
        public bool TargetHandle;
        public bool TargetSafetyBrake;
        public bool TargetFloor;
        public bool TargetCarriage;
        public bool TargetExtraRail;
        /// <summary>
        /// Like FlueSpacer above, this option gets its starting value from the constructor
        /// argument, so a fresh system has no tandem and a zero flue spacer.
        /// </summary>
        public CustomOption<bool> HasTandem = new CustomOption<bool>(false);
        public float CustomPanelHeight;
        public bool SkipValidateSeismicRail;

        /// <summary>
        /// Only ConfigureSquareFeet fills this field, and only DrawLayoutCanopyOverall reads it.
        /// The canopy text therefore shows 0 unless ConfigureSquareFeet has run first.
        /// </summary>
        protected double SquareFeet;
        public bool ShowOverallCanopy;
        public bool IsPreassembledShelving;

        /// <summary>
        /// Rail positions are running totals built in InitializeRails, so they rise from front to
        /// rear. GetRailLoads turns them back into gaps between rails, and the plan drawing adds
        /// them to carriage or system Y coordinates.
        /// </summary>
        public GenericCollection<Rail> Rails = new GenericCollection<Rail>();
        /// <summary>
        /// Holds carriage rows and aisles in one list. DrawPlan_Carriages lays them out left to
        /// right in list order, so the position of an item in this list is its horizontal place in
        /// the plan.
        /// </summary>
        public GenericCollection<Row> Rows = new GenericCollection<Row>();
        public CustomOption<UpFrontOptions> UpFrontOptions = new CustomOption<UpFrontOptions>();
        public WoodPanelOption WoodPanelOption = new WoodPanelOption();

        public GenericSystem()
        {
            // The row manager gets both this system and the Rows collection. Adding, removing,
            // shifting, arranging and filtering rows are all delegated to it.
            ManagerRows = new GenericSystemRows(this, Rows);
        }

        public void AddAisles(int count, float aisleWidth)
        {
            ManagerRows.AddAisles(count, aisleWidth);
        }

        /// <summary>
        /// Each added row is built around a carriage from CreateCarriage, so it starts with the
        /// requested face and mobility flags and with HasLockKey off.
        /// </summary>
        public void AddCarriages(int count, bool doubleFace, bool mobile)
        {
            ManagerRows.AddRows(count, CreateCarriage(doubleFace, mobile));
        }

        /// <summary>
        /// Every existing aisle is first set to aisleWidth, and only then is the count adjusted, so
        /// the width changes even when the count does not. Surplus aisles are taken from the front
        /// of the list. For example, three aisles and count 1 removes the first two. A shortfall is
        /// filled by the manager using the same width.
        /// </summary>
        public void SetAisleCount(int count, float aisleWidth)
        {
            var allAisles = GetAllAisles().ToList();
            foreach (Row aisle in allAisles)
                aisle.Width = aisleWidth;

            // Add or remove aisles as needed
            if (allAisles.Count == count) return; // no change

            if (allAisles.Count > count)
            {
                int removeCount = Math.Max(0, allAisles.Count - count);
                foreach (var aisle in allAisles.Take(removeCount).ToList())
                    ManagerRows.Rows.Remove(aisle);
            }
            else if (allAisles.Count < count)
            {
                int addCount = Math.Max(0, count - allAisles.Count);
                ManagerRows.AddAisles(addCount, aisleWidth);
            }
        }

        public void SetCarriageCount(int count, bool isDoubleFace, bool mobile = false)
        {
            // Only rows whose first carriage matches both the mobile flag and the face flag are
            // counted. Rows of any other kind are never added or removed by this call. Example:
            // two mobile double-face rows with count 0 removes both, and with count 4 adds two
            // more through AddCarriages.
            var allCarriages = GetAllCarriageRows().Where(row => row.GetFirstCarriage().IsMobile == mobile && row.GetFirstCarriage().IsDoubleFace == isDoubleFace).ToList();
            if (allCarriages.Count == count) return; // no change
            
            if (allCarriages.Count > count)
            {
                int removeCount = Math.Max(0, allCarriages.Count - count);
                foreach (Row carriage in allCarriages.Take(removeCount).ToList())
                    ManagerRows.Rows.Remove(carriage);
            }
            else if (allCarriages.Count < count)
            {
                int addCount = Math.Max(0, count - allCarriages.Count);
                AddCarriages(addCount, isDoubleFace, mobile);
            }
        }

        /// <summary>
        /// Adds new rows to the system.
        /// </summary>
        public virtual void AddRows()
        {
            // Every counter starts at zero, so a field the user leaves alone adds nothing of that
            // kind.
            AddingRowsView dlg = new AddingRowsView()
            {
                CountDoubleFaceMobile = { Value = 0 },
                CountSingleFaceMobile = { Value = 0 },
                CountDoubleFaceFixed = { Value = 0 },
                CountSingleFaceFixed = { Value = 0 },
                AisleCount = { Value = 0 },
            };
            string shelvingName = Shelving().GetName();
            // For these two shelving names the double-face counters are disabled. They keep the
            // zero from the initializer, so only single-face rows and aisles can be added.
            if (shelvingName == "GreenRak" || shelvingName == "BoltedBULKRAK")
            {
                dlg.CountDoubleFaceFixed.Enabled = false;
                dlg.CountDoubleFaceMobile.Enabled = false;
            }
            // If the confirmation window returns false, nothing is added. Otherwise the groups are
            // appended in this fixed order: mobile double-face, mobile single-face, fixed
            // double-face, fixed single-face, then aisles.
            if (!ConfirmationView.ShowWindow("Add New Rows", dlg, 300, 200)) return;
            AddCarriages(dlg.CountDoubleFaceMobile.Value, doubleFace: true, mobile: true);
            AddCarriages(dlg.CountSingleFaceMobile.Value, doubleFace: false, mobile: true);
            AddCarriages(dlg.CountDoubleFaceFixed.Value, doubleFace: true, mobile: false);
            AddCarriages(dlg.CountSingleFaceFixed.Value, doubleFace: false, mobile: false);
            AddAisles(dlg.AisleCount.Value, dlg.AisleWidth.Value);
        }

        /// <summary>
        /// Arranges rows
        /// </summary>
        public void AutoArrange()
        {
            ManagerRows.AutoArrange();
        }

        /// <summary>
        /// Calculates the details of the quote.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            // Walks every row in Rows and, inside it, every carriage. The carriage hook runs
            // before the hooks for that carriage's sections, so a subclass sees each carriage's
            // quote lines ahead of its section lines.
            foreach (Row row in Rows)
                foreach (Carriage carriage in row.Carriages)
                {
                    Calculate(quote, carriage);
                    foreach (Section section in carriage.Sections)
                        Calculate(quote, section);
                }
        }

        /// <summary>
        /// Clears the rows to make it empty.
        /// </summary>
        public void ClearRows()
        {
            ManagerRows.Clear();
        }

        /// <summary>
        /// Configures this instance.
        /// </summary>
        public override void Configure()
        {
            // force no wood panels and no tops
            if (MoClientAccess.NoWoodPanelsAndTopsOption)
                RemoveWoodPanels();

            // These steps run in a fixed order. Shelving().Configure comes last and so reads the
            // values these steps have already set, such as the forced front panels and the cleared
            // card holders.
            ConfigureRails();
            ConfigureFrontPanel();
            ConfigureNoShelving();
            ConfigureOptions();
            ConfigurePanelSpacing();
            ConfigureCarriages();
            ConfigureWoodFloor();
            ConfigurePowerComment();

            Shelving().Configure(this);
        }

        /// <summary>
        /// Runs on every Configure, so any low-profile flag set on a rail before that point is
        /// overwritten with false.
        /// </summary>
        private void ConfigureRails()
        {
            foreach (Rail rail in Rails)
                rail.IsLowProfile = false;
        }

        protected void ConfigureSquareFeet()
        {
            SquareFeet = GetSquareFeet();
        }

        /// <summary>
        /// Copies the configuration.
        /// </summary>
        /// <param name="system">The system.</param>
        public override void CopyConfig(BaseSystem system)
        {
            // The base copy runs first. The current rows are then discarded and replaced by
            // serializer clones of the source rows, rather than by references to the source's Row
            // objects.
            base.CopyConfig(system);

            Rows.Clear();
            foreach (Row row in system.GetAllRows())
                Rows.Add(MoDrawSerializer.Instance.Clone<Row>(row));
            // The `as` cast yields null when the source is not a GenericSystem, and
            // CopyGenericConfig then returns at once. As a result, the Column option is copied
            // only between generic systems.
            CopyGenericConfig(system as GenericSystem);
        }

        public virtual LoadComputation.LoadComputation CreateLoadComputation()
        {
            // Fills the load input with the name, the stationary flag and the dead load taken from
            // GetWeight, then with rail gaps and the storage and size figures from the helpers
            // below. TypicalLoad and LiveLoadValue are not set here; InitializeDetails sets them.
            LoadComputation.LoadComputation calc = new LoadComputation.LoadComputation
            {
                SystemName = GetName(),
                IsStationary = IsFixedOnFloor(),
                DeadLoad = GetWeight(),
            };
            calc.InitializeRailLoads(GetRailLoads());
            calc.LinearStorage = GetLinearStorage();
            calc.StorageSurface = GetStorageSurface();
            calc.TotalShelves = GetTotalShelves();
            calc.TotalSquareFeet = GetTotalSquareFeet();
            calc.BearingLength = GetBearingLength();
            calc.TotalSystemWidth = GetTotalSystemWidth();
            calc.RailsLength = GetRailLength();
            calc.TotalSections = GetTotalSections();
            return calc;
        }

        public virtual void DrawPlan_Aisle(IGraphics2D drawer, Row row, float x, float y)
        {
            // At least two rails are needed. The floor text sits halfway between the first two
            // rails: rails at 20 and 60 give a middle of 40, drawn at y + 40. The text is also
            // centred across the row's width.
            Rail rail1 = Rails.First;
            Rail rail2 = Rails.GetSafe(1);
            if (rail1 == null) return;
            if (rail2 == null) return;
            float middlePosition = rail1.Position + (rail2.Position - rail1.Position) / 2;

            if (row == null) return;
            // Only a row flagged ShowWoodFloor draws the floor comment. ConfigureWoodFloor sets
            // that flag on the first aisle alone.
            if (!row.ShowWoodFloor) return;
            var floor = GetFloor();
            if (floor != null)
                drawer.DrawText(x + row.Width / 2, y + middlePosition, Globalization.GetDocumentText(floor.Comment), true, TextAlign.Center, TextAlign.Center);
        }

        public int GetAntiTipRailsCount()
        {
            return Rails.Count(rail => rail.HasAntiTip);
        }

        protected bool HasAntiTips()
        {
            return GetAntiTipRailsCount() > 0;
        }

        /// <summary>
        /// Rail length is taken as the system's overall width from GetSize. GetBearingLength and
        /// the load computation build on this value, so an override changes both.
        /// </summary>
        public virtual float GetRailLength()
        {
            return GetSize().Width;
        }

        public GenericCollection<Row> GetRows()
        {
            return Rows;
        }

        public override IEnumerable<Row> GetAllRows()
        {
            // Returns a snapshot list rather than Rows itself, so callers can change Rows while
            // looping over the result.
            return Rows.ToList();
        }

        public float GetSystemLength()
        {
            return GetCarriageLength();
        }

        /// <summary>
        /// Adds each aisle's width as is. For each carriage row it adds the largest OffsetX plus
        /// width-without-full-depth among its carriages. The extra 0 in Concat gives 0 for a row
        /// with no carriages instead of making Max throw. Example: carriages at offsets 0 and 30,
        /// each 30 wide, count as 60.
        /// </summary>
        public float GetSystemWidth()
        {
            float width = 0;
            foreach (Row row in ManagerRows.GetRows(RowFilterEnum.ALL))
            {
                if (row.IsAisle)
                {
                    width += row.Width;
                    continue;
                }
                float carriageWidth = row.Carriages.Select(carriage => carriage.OffsetX + carriage.GetWidthWithoutFullDepth()).Concat(new float[] { 0 }).Max();
                width += carriageWidth;
            }
            return width;
        }

        public bool HasColumnInstead()
        {
            return Column.Value;
        }

        public bool HasMultipleCarriagesPerRow()
        {
            return true;
        }

        public virtual bool HasNoShelvingOption()
        {
            return false;
        }

        /// <summary>
        /// Text is built only while the details comment is visible; otherwise Details is emptied,
        /// so DrawPlan_CommentDetails shows nothing old. The live load is linear feet times 2, so
        /// 50 linear feet gives 100. Weights are converted to the current unit system and printed
        /// one decimal place in a 12-character field.
        /// </summary>
        public override void InitializeDetails()
        {
            StringBuilder sb = new StringBuilder();
            if (GetAnnotationManager().Annotations().CmtDetails.IsVisible)
            {
                LoadComputation.LoadComputation calc = CreateLoadComputation();
                calc.TypicalLoad = LoadComputation.LoadComputation.TypicalLoadEnum.Value;
                calc.LiveLoadValue = GetLinearFeet() * 2f;
                sb.AppendLine(string.Format(Globalization.GetDocumentText("Summary Report {0}"), GetName()));
                sb.AppendLine();
                sb.AppendLine(string.Format(Globalization.GetDocumentText("Live Load            : {0,12:0.0} {1}"), UnitSystem.Weight.Convert(calc.LiveLoadValue), UnitSystem.Weight.Suffix()));
                sb.AppendLine(string.Format(Globalization.GetDocumentText("Dead Load            : {0,12:0.0} {1}"), UnitSystem.Weight.Convert(calc.DeadLoad), UnitSystem.Weight.Suffix()));
                sb.AppendLine(string.Format(Globalization.GetDocumentText("Total Load           : {0,12:0.0} {1}"), UnitSystem.Weight.Convert(calc.TotalLoad()), UnitSystem.Weight.Suffix()));
                sb.AppendLine(string.Format(Globalization.GetDocumentText("System Surface       : {0,12:0.0} {1}²"), GetSurface(), UnitSystem.Measure.BigSuffix()));
                // Load per area divides the converted total load by the same GetSurface value
                // printed on the line above.
                sb.AppendLine(string.Format(Globalization.GetDocumentText("Load Per Square Foot : {0,12:0.0} {1}/{2}²"), UnitSystem.Weight.Convert(calc.TotalLoad()) / GetSurface(), UnitSystem.Weight.Suffix(), UnitSystem.Measure.BigSuffix()));
                Details = sb.ToString();
            }
            else
                Details = "";          
        }

        public void MoveLeft()
        {
            ManagerRows.ShiftLeft();
        }

        public void MoveRight()
        {
            ManagerRows.ShiftRight();
        }

        public void SetHandleColor(ColorDescription color)
        {
            // Only the colour's name is stored, and HandleOption.Value must already exist.
            HandleOption.Value.Color = color.Name;
        }

        public virtual bool ShowRowProperties()
        {
            return RowForm.Show(this);
        }

        public override void InitializeRails()
        {
            // Rail spacing is looked up from the quantity and width of the first two groups of the
            // default section layout, together with a shelving-name flag and the small-parts
            // option.
            var railInfo = RailsInfo.GetRailsInfo(
                GetDefaultSectionsDisposition().GetGroupQuantity(0),
                GetDefaultSectionsDisposition().GetGroupWidth(0),
                GetDefaultSectionsDisposition().GetGroupQuantity(1),
                GetDefaultSectionsDisposition().GetGroupWidth(1),
                shelving: Shelving().GetName() == "Galrotor",
                onlySmallParts:GeneralOption.OnlySmallParts.Value);

            // Rails are cleared before the null check. A lookup with no result therefore leaves
            // the system with no rails, and InitializeAntiTips is not called.
            Rails.Clear();
            if (railInfo == null) return;

            float sum = 0;
            // Each stored position is the running sum of the spacing entries. Spacings 12, 36 and
            // 36 give rail positions 12, 48 and 84.
            for (int i = 0; i <= railInfo.Count - 1; i++)
            {
                Rail rail = new Rail();
                sum += railInfo.Rails[i];
                rail.Position = sum;
                Rails.Add(rail);
            }
            InitializeAntiTips();
        }

        public virtual GenericCollection<Rail> GetRails()
        {
            return Rails;
        }

        public virtual PointF GetRailsRearPoint()
        {
            // Takes the last rail's position, shifted by the system Y less the shelving's extra
            // front/back. With no rails the result is PointF.Empty.
            return Rails.Last != null ? new PointF(0, Y - Shelving().GetExtraFrontBack() + Rails.Last.Position) : PointF.Empty;
        }

        public virtual string GetRailComment()
        {
            return Globalization.GetDocumentText("RAIL");
        }

        public virtual void SetGroupShelfForSelectedSections(GroupShelf groupShelf)
        {
            foreach (Section section in ManagerRows.GetSelectedSections())
                section.SetGroupShelf(groupShelf);
        }

        public virtual void RemoveGroupShelfForSelectedSections(GroupShelf groupShelf)
        {
            // Only selected sections whose group shelf has the same ID go back to
            // DefaultGroupShelf. The group is then removed from CustomGroupShelfs whether or not
            // any selected section used it.
            if (groupShelf == null) return;
            
            foreach (Section section in ManagerRows.GetSelectedSections())
            {
                if (section.GetGroupShelf() != null && section.GetGroupShelf().ID == groupShelf.ID)
                    section.SetGroupShelf(DefaultGroupShelf);
            }

            CustomGroupShelfs.Remove(groupShelf);
        }

        protected override ColorOption GetColorOption()
        {
            return ColorOption;
        }

        protected override void CloneColorOption()
        {
            // Swaps in a serializer clone, so this system keeps its own ColorOption object instead
            // of one shared with its source.
            ColorOption = MoDrawSerializer.Instance.Clone(ColorOption);
        }
        
        protected override void Rebind()
        {
            // After base rebinding, each row in the manager is pointed back at this system as its
            // parent.
            base.Rebind();
            
            foreach (Row row in ManagerRows.Rows)
            {
                row.SetParent(this);
            }
        }

        protected override void DrawSystemName(IGraphics2D drawer)
        {
            // With no rails, the name goes near the bottom of the zone. Otherwise it goes 7 units
            // above the last rail. In both cases it is 5 units right of the zone's left edge.
            if (Rails.Count == 0)
            {
                DrawName(drawer, X - GenericService.Get(GetZone()).X + 5, Y + GenericService.Get(GetZone()).Height - 5f);
                return;
            }
            Rail lastRail = Rails[Rails.Count - 1];
            DrawName(drawer, X - GenericService.Get(GetZone()).X + 5, Y - GenericService.Get(GetZone()).Y + lastRail.Position - 7);
        }

        protected override void DrawPlanOnly(IGraphics2D drawer)
        {
            // The zone is recomputed before it is read, and the plan is shifted by -zone.X, so the
            // zone's left edge lines up with the system's X.
            InitializeZone(false);
            RectangleF zone = GenericService.Get(GetZone());
            DrawPlanOnly(drawer, X - zone.X, Y);
            DrawName(drawer, X + 5.5f, zone.Y + zone.Height - 8.5f);
        }

        /// <summary>
        /// Empty pricing hooks that Calculate(BOM) calls once per carriage and once per section.
        /// Subclasses override them to add quote lines.
        /// </summary>
        protected virtual void Calculate(BOM quote, Carriage carriage)
        {
        }

        protected virtual void Calculate(BOM quote, Section section)
        {
        }

        protected void CalculateDifferentKeys(BOM quote)
        {
            // Adds one DKEY line whose quantity is DifferentKeysCount, and only when different
            // keys are requested.
            if (HasDifferentKeys())
                quote.AddProduct(GeneralOption.DifferentKeysCount, "DKEY", "", "", MoMoney.Material.MaterialEnum.Normal);
        }

        protected void CalculateShelving(BOM quote, bool withShelving)
        {
            // Only rows passing the CARRIAGE filter are priced. Each carriage prices itself, and
            // withShelving is passed through unchanged.
            foreach (Row row in ManagerRows.GetRows(RowFilterEnum.CARRIAGE))
                foreach (Carriage carriage in row.Carriages)
                    CalculateShelving(quote, carriage, withShelving);
        }

        protected void CalculateShelving(BOM quote, Carriage carriage, bool withShelving)
        {
            carriage.CalculateQuote(quote, withShelving);
        }

        protected virtual int GetTotalSections()
        {
            // Sums section counts through the two static helpers, first per carriage and then per
            // row. Two rows, each with one five-section carriage, give 10.
            return Rows.Sum(GetTotalSections);
        }

        private static int GetTotalSections(Row row)
        {
            return row.Carriages.Sum(GetTotalSections);
        }

        private static int GetTotalSections(Carriage carriage)
        {
            return carriage.Sections.Count;
        }

        public virtual void InitializeAntiTips()
        {
            // Every flag is cleared first, so a lower zone never keeps flags set for a higher one.
            // Zone 2 flags the first and last rails, zones 3 and 4 flag all rails, and any other
            // zone leaves none.
            SetAllAntiTipRails(false);

            switch (SeismicZone.Value)
            {
                case 2:
                    SetAntiTipsFrontRear();
                    break;
                case 3:
                case 4:
                    SetAllAntiTipRails(true);
                    break;
            }
        }

        /// <summary>
        /// Follows the same zone rules as InitializeAntiTips, except that in zones 0 and 1 the
        /// front and rear rails are also flagged once the highest mobile-carriage ratio reaches 4.
        /// A ratio of exactly 4.0 qualifies.
        /// </summary>
        protected void InitializeAntiTipsFull()
        {
            SetAllAntiTipRails(false);

            switch (SeismicZone.Value)
            {
                case 0:
                case 1:
                {
                    if (GetMaxWidthHeightRatio(GetMobileCarriages()) >= 4)
                        SetAntiTipsFrontRear();
                    break;
                }
                case 2:
                {
                    SetAntiTipsFrontRear();
                    break;
                }
                case 3:
                case 4:
                {
                    SetAllAntiTipRails(true);
                    break;
                }
            }
        }

        protected virtual void SetAllAntiTipRails(bool antiTip)
        {
            foreach (Rail rail in Rails)
                rail.HasAntiTip = antiTip;
        }

        protected virtual void SetAntiTipsFrontRear()
        {
            // Both null checks allow an empty rail collection, in which case no flag is set.
            Rail rail = Rails.First;
            if (rail != null) rail.HasAntiTip = true;

            rail = Rails.Last;
            if (rail != null) rail.HasAntiTip = true;
        }

        protected virtual void ConfigureCarriages()
        {
            // Each row is configured before its carriages.
            foreach (Row row in Rows)
            {
                row.Configure();
                foreach (Carriage carriage in row.Carriages)
                {
                    carriage.Configure();
                }
            }
        }

        protected virtual void DrawPlan_CommentRamp(IGraphics2D drawer)
        {
            // The first aisle anchors both the front and rear ramp comments. With no aisle the
            // method returns before either comment is touched, so their active flags stay as they
            // were.
            Row aisle = ManagerRows.GetFirstAisle();
            if (aisle == null) return;

            DrawPlan_CommentRamp(drawer, aisle, GetAnnotationManager().Annotations().CmtRamp, true);
            DrawPlan_CommentRamp(drawer, aisle, GetAnnotationManager().Annotations().CmtRearRamp, false);
        }

        protected virtual void DrawPlan_DimensionFullLength(IGraphics2D drawer, float x)
        {
            Carriage carriageWithHandle = ManagerRows.GetCarriageWithHandle();
            Dimension2D dimFullLength = GetAnnotationManager().Annotations().DimFullLength;

            // With no handle carriage the dimension is switched off and not drawn.
            if (carriageWithHandle == null)
            {
                dimFullLength.IsActive = false;
                return;
            }
            else dimFullLength.IsActive = true;

            dimFullLength.eDimension = Dimension2D.EnumDimension.Vertical;
            // The front end extends past the carriage zone by the front panel depth, the extra
            // front and the handle depth. The rear end extends by the matching back panel depth,
            // extra back and back handle depth. The text sits 30 left of x.
            dimFullLength.PtA.Create(carriageWithHandle.Zone.X + carriageWithHandle.Zone.Width / 2, carriageWithHandle.Zone.Y - carriageWithHandle.FrontPanel.GetDepth() - carriageWithHandle.ExtraFront - carriageWithHandle.FrontPanel.GetHandleDepth());
            dimFullLength.PtB.Create(0, carriageWithHandle.Zone.Y + carriageWithHandle.Zone.Height + carriageWithHandle.BackPanel.GetDepth() + carriageWithHandle.ExtraBack + carriageWithHandle.BackPanel.GetHandleDepth());
            dimFullLength.PtText.Create(x - 30, carriageWithHandle.Zone.Y + carriageWithHandle.Zone.Height / 2);
            dimFullLength.Draw(drawer);
        }

        protected virtual void DrawPlan_DimensionHandleLength(IGraphics2D drawer, float x)
        {
            Carriage carriageFirstRow = ManagerRows.GetCarriageRowLeft()?.Carriages.First;
            Carriage carriageWithHandle = ManagerRows.GetCarriageWithHandle();
            Dimension2D dimHandleLength = GetAnnotationManager().Annotations().DimHandleLength;

            // Both the handle carriage and the first carriage of the leftmost carriage row must
            // exist; otherwise the dimension is turned off.
            if (carriageWithHandle == null)
            {
                dimHandleLength.IsActive = false;
                return;
            }
            if (carriageFirstRow == null)
            {
                dimHandleLength.IsActive = false;
                return;
            }

            dimHandleLength.eDimension = Dimension2D.EnumDimension.Vertical;
            // Runs from the leftmost carriage's front, less its panel depth, extra front and the
            // handle carriage's handle depth, to that carriage's zone top.
            dimHandleLength.PtA.Create(carriageWithHandle.Zone.X + carriageWithHandle.Zone.Width / 2, carriageFirstRow.Zone.Y - carriageFirstRow.FrontPanel.GetDepth() - carriageFirstRow.ExtraFront - carriageWithHandle.FrontPanel.GetHandleDepth());
            dimHandleLength.PtB.Create(0, carriageFirstRow.Zone.Y);
            dimHandleLength.PtText.Create(x - 10, carriageFirstRow.Zone.Y - 10);
            // IsActive is set from the handle carriage's mobility before Draw, so a fixed handle
            // carriage leaves the dimension inactive.
            dimHandleLength.IsActive = carriageWithHandle.IsMobile;
            dimHandleLength.Draw(drawer);
        }


        protected virtual List<RailLoad> GetRailLoads()
        {
            // Turns absolute rail positions back into gaps, each passed through
            // GenericService.Fix. The first gap is measured from 0, so positions 12, 48 and 84
            // give loads at 12, 36 and 36.
            var list = new List<RailLoad>();
            var rails = GetRails();

            float offset = 0;
            foreach (Rail rail in rails)
            {
                RailLoad load = new RailLoad { Position = GenericService.Fix(rail.Position - offset) };
                list.Add(load);
                offset = rail.Position;
            }
            return list;
        }

        protected void DrawPlan_Carriages(IGraphics2D drawer, float x, float y)
        {
            var offsetX = 0.0f;

            // Each row is drawn at x plus the summed GetSize widths of the rows before it.
            foreach (Row row in ManagerRows.Rows)
            {
                row.Draw(drawer, x + offsetX, y);
                offsetX += row.GetSize().Width;
            }
        }

        protected virtual void DrawPlanOnly(IGraphics2D drawer, float x, float y)
        {
            // With at least one row, the rail is drawn at minus the shelving's extra front/back,
            // then the carriages, then the dimensions and comments on top.
            if (ManagerRows.GetRows(RowFilterEnum.ALL).Count != 0)
            {
                DrawRail(drawer, x, -Shelving().GetExtraFrontBack(), false);
                DrawPlan_Carriages(drawer, x, y);
                DrawPlan_DimensionFrontRearRail(drawer, x, y, false);
                DrawPlan_DimensionCarriageLength(drawer, x);
                DrawPlan_DimensionFullLength(drawer, x);
                DrawPlan_DimensionHandleLength(drawer, x);
                DrawPlan_DimensionFullWidth(drawer, x);
                DrawPlan_CommentLockPin(drawer);
                DrawPlan_CommentFullBack(drawer);
                DrawPlan_CommentDetails(drawer);
                DrawPlan_CommentPower(drawer);
                DrawPlan_CommentRamp(drawer);
                DrawPlan_NoWoodWarning(drawer);
                return;
            }

            // With no rows, a translucent red box fills the zone, with "NO CARRIAGES" centred a
            // quarter of the way down.
            drawer.DrawRectangle(0, 0, GenericService.Get(GetZone()).Width, GenericService.Get(GetZone()).Height, Color.Black,
                                 Color.FromArgb(20, Color.Red));
            drawer.DrawText(GenericService.Get(GetZone()).Width / 2,
                            GenericService.Get(GetZone()).Height / 4, "NO CARRIAGES", false);
        }

		protected void DrawPlan_NoWoodWarning(IGraphics2D drawer)
        {
            // The warning shows only when wood panels exist but the client option excludes wood
            // panels. Its anchor and text positions are fixed near the drawing origin.
            Foundation.Canvas.Comment2D comment = GetNamedComment("NoWoodWarning");
            comment.PtA.Create(0, 0);
            comment.PtB.Create(0, 0);
            comment.PtText.Create(-20, -20);
            comment.Text = MoDrawMessages.WoodNotProvidedLegend;
            comment.IsVisible = HasAnyWoodPanels() && MoClientAccess.NoWoodPanels;
            comment.Draw(drawer);
        }

        protected void DrawPlan_CommentLockPin(IGraphics2D drawer)
        {
            Carriage leftCarriage = (ManagerRows.GetCarriageRowLeft())?.Carriages.First;
            PointF middleBottom = new PointF(0, 0);
            Comment2D comment = GetAnnotationManager().Annotations().CmtLockingPin;
            if (leftCarriage == null)
            {
                comment.IsActive = false;
                return;
            }
            // The comment needs a leftmost carriage with lock pins enabled. If either is missing,
            // the comment is turned off.
            if (!leftCarriage.HandleOption.Value.LockPins.Value)
            {
                comment.IsActive = false;
                return;
            }

            Carriage rigthCarriage = ManagerRows.GetCarriageWithHandle();

            // With no handle carriage the method returns without changing IsActive, so the comment
            // keeps whatever state it had from before.
            if (rigthCarriage == null) return;
            Handle handle = rigthCarriage.FrontPanel.Handle;

            // The pin arrow points up at the handle carriage's centre, just below the leftmost
            // carriage's front panel. Empty text from GetLockingPin, or a fixed handle carriage,
            // turns the comment off.
            if (rigthCarriage.IsMobile)
            {
                comment.Arrow.eDirection = Arrow.Direction.Up;
                middleBottom.X = rigthCarriage.Zone.X + rigthCarriage.Zone.Width / 2;
                middleBottom.Y = leftCarriage.Zone.Y - leftCarriage.FrontPanel.GetDepth() - 4.625f; // hardcoded
                comment.PtA.Create(middleBottom.X, middleBottom.Y);
                comment.PtB.Create(middleBottom.X, middleBottom.Y - 5);
                comment.PtText.Create(middleBottom.X + 10, middleBottom.Y - 14);
                comment.Text = GetLockingPin(handle).Comment;
                if (!string.IsNullOrEmpty(comment.Text))
                {
                    comment.IsActive = true;
                    comment.Draw(drawer);
                    return;
                }
                comment.IsActive = false;
                return;
            }
            comment.IsActive = false;
        }

        protected virtual void DrawPlan_DimensionFullWidth(IGraphics2D drawer, float x)
        {
            Carriage carriageWithHandle = ManagerRows.GetCarriageWithHandle();
            Dimension2D dimFullWidth = GetAnnotationManager().Annotations().DimFullWidth;
            RectangleF zone = GenericService.Get(GetZone());

            // The height of the dimension line is chosen by case. Fixed systems use the bottom of
            // the handle carriage. Mobile systems with rails use the handle carriage's Y plus the
            // last rail's position. Otherwise the carriage bottom is used. With no handle
            // carriage, y stays 0.
            float y = 0;
            if (IsFixedOnFloor())
            {
                if (carriageWithHandle != null)
                    y = carriageWithHandle.Zone.Y + carriageWithHandle.Zone.Height;
            }
            else if (Rails.Count != 0)
            {
                Rail rail = Rails.Last;
                if (carriageWithHandle != null)
                    y = carriageWithHandle.Zone.Y + rail.Position;
            }
            else if (carriageWithHandle != null)
            {
                y = carriageWithHandle.Zone.Y + carriageWithHandle.Zone.Height;
            }

            // The width dimension runs from x to x + Width and is drawn only while at least one
            // row holds carriages. Its text sits 20 below the zone.
            if (ManagerRows.Rows.Count >= 1 && HasCarriages())
            {
                dimFullWidth.IsActive = true;
                dimFullWidth.eDimension = Dimension2D.EnumDimension.Horizontal;
                dimFullWidth.PtA.Create(x, y);
                dimFullWidth.PtB.Create(x + Width, y);
                dimFullWidth.PtText.Create(x + Width / 2, zone.Y + zone.Height + 20);
                dimFullWidth.Draw(drawer);
                return;
            }
            dimFullWidth.IsActive = false;
        }

        protected void DrawPlan_CommentDetails(IGraphics2D drawer)
        {
            FormattedComment2D comment = GetAnnotationManager().Annotations().CmtDetails;
            RectangleF zone = GenericService.Get(GetZone());
            // The details text hangs off the right edge of the zone with its arrow hidden. It is
            // always active, even when Details is empty.
            comment.PtA.Create(zone.Width, 0);
            comment.PtB.Create(zone.Width, 0);
            comment.PtText.Create(zone.Width + 10, 0);
            comment.Text = Details;
            comment.IsActive = true;
            comment.HideArrow = true;
            comment.Draw(drawer);
        }

        protected void DrawPlan_CommentFullBack(IGraphics2D drawer)
        {
            DrawPlan_CommentFullBackLeft(drawer);
            DrawPlan_CommentFullBackRight(drawer);
        }

        protected void DrawPlan_CommentPower(IGraphics2D drawer)
        {
            Annotations annotations = GetAnnotationManager().Annotations();
            PowerBox.DrawComment(drawer, this, annotations.CmtPower);
        }

        protected void DrawPlan_DimensionCarriageLength(IGraphics2D drawer, float x)
        {
            // Spans the first carriage of the leftmost carriage row, from its zone top down by
            // GetHeight(), with the text 10 left of x.
            Carriage carriage = ManagerRows.GetCarriageRowLeft()?.Carriages.First;
            Dimension2D dimCarriageLength = GetAnnotationManager().Annotations().DimCarriageLength;
            if (carriage == null)
            {
                dimCarriageLength.IsActive = false;
                return;
            }
            dimCarriageLength.IsActive = true;
            dimCarriageLength.eDimension = Dimension2D.EnumDimension.Vertical;
            dimCarriageLength.PtA.Create(carriage.Zone.X, carriage.Zone.Y);
            dimCarriageLength.PtB.Create(carriage.Zone.X, carriage.Zone.Y + carriage.GetHeight());
            dimCarriageLength.PtText.Create(x - 10, carriage.Zone.Y + carriage.Height / 2);
            dimCarriageLength.Draw(drawer);
        }

        protected void DrawPlan_DimensionFrontRearRail(IGraphics2D drawer, float x, float y, bool visible)
        {
            // Needs a handle carriage and at least one rail. Both dimensions measure from the
            // carriage front less ExtraFront: the front one to the first rail, and the rear one
            // from the last rail to the carriage's total length.
            Carriage carriage = ManagerRows.GetCarriageWithHandle();
            if (carriage == null) return;

            Rail rail1 = Rails.First;
            if (rail1 == null) return;
            Rail rail2 = Rails.Last;
            if (rail2 == null) return;

            Annotations annotations = GetAnnotationManager().Annotations();
            Dimension2D dimRearRail = annotations.DimRearRail;
            dimRearRail.eDimension = Dimension2D.EnumDimension.Vertical;
            dimRearRail.PtA.Create(0, y - carriage.ExtraFront + carriage.GetTotalLength());
            dimRearRail.PtB.Create(0, y - carriage.ExtraFront + rail2.Position);
            dimRearRail.PtText.Create(x - 50, carriage.Zone.Y + carriage.Height / 2);
            // Visibility comes from the caller, and DrawPlanOnly passes false, so these dimensions
            // are drawn but not shown there.
            dimRearRail.IsVisible = visible;
            dimRearRail.Draw(drawer);

            Dimension2D dimFrontRail = annotations.DimFrontRail;
            dimFrontRail.eDimension = Dimension2D.EnumDimension.Vertical;
            dimFrontRail.PtA.Create(0, y - carriage.ExtraFront);
            dimFrontRail.PtB.Create(0, y - carriage.ExtraFront + rail1.Position);
            dimFrontRail.PtText.Create(x - 50, carriage.Zone.Y + carriage.Height / 2);
            dimFrontRail.IsVisible = visible;
            dimFrontRail.Draw(drawer);
        }

        protected float GetTopPosition()
        {
            // Gives the bottom edge of the leftmost carriage row, or 0 when there is none.
            Row rowLeft = ManagerRows.GetCarriageRowLeft();
            if (rowLeft == null) return 0;

            return rowLeft.Zone.Y + rowLeft.Zone.Height;
        }

        private float GetBearingLength()
        {
            // Rail length less the aisle widths. Example: 300 less 36 of aisle gives 264.
            return GetRailLength() - GetAislesWidth();
        }

        private float GetLinearStorage()
        {
            float r = 0;

            foreach (var row in ManagerRows.Rows)
            {
                foreach (var carriage in row.Carriages)
                {
                    foreach (var section in carriage.Sections)
                    {
                        // Every shelf the section's group shelf reports, including both faces when
                        // the section is double-face, adds its real width at the section height.
                        var shelfs = section.GetGroupShelf().GetAllSectionShelfs(section, section.IsDoubleFace());
                        foreach (var shelf in shelfs)
                        {
                            r += shelf.GetRealShelfWidth(GenericService.Fix(section.Height));
                        }
                    }
                }
            }

            return r;
        }

        protected IEnumerable<Carriage> GetMobileCarriages()
        {
            var result = new GenericCollection<Carriage>();

            foreach (Row row in GetMobileRows())
            {
                foreach (Carriage carriage in row.Carriages)
                {
                    result.Add(carriage);
                }
            }

            return result;
        }

        private IEnumerable<Row> GetMobileRows()
        {
            return ManagerRows.GetRows(RowFilterEnum.MOBILE);
        }

        private float GetStorageSurface()
        {
            float r = 0;

            foreach (var row in ManagerRows.Rows)
            {
                foreach (var carriage in row.Carriages)
                {
                    foreach (var section in carriage.Sections)
                    {
                        var shelfs = section.GetGroupShelf().GetAllSectionShelfs(section, section.IsDoubleFace());
                        foreach (var shelf in shelfs)
                        {
                            // Adds each shelf's real width times the section's shelf depth,
                            // divided by 144. A 36-wide, 24-deep shelf adds 6.
                            r += shelf.GetRealShelfWidth(GenericService.Fix(section.Height)) * section.GetShelfDepth(false) / 144f;
                        }
                    }
                }
            }

            return r;
        }

        private int GetTotalShelves()
        {
            int r = 0;

            foreach (var row in ManagerRows.Rows)
            {
                foreach (var carriage in row.Carriages)
                {
                    foreach (var section in carriage.Sections)
                    {
                        // Counts the shelves that the group shelf reports, with both faces
                        // included for double-face sections.
                        var groupShelf = section.GetGroupShelf();
                        var shelfs = groupShelf.GetAllSectionShelfs(section, section.IsDoubleFace());
                        r += shelfs.Count;
                    }
                }
            }

            return r;
        }

        private float GetTotalSquareFeet()
        {
            // square feet of 2d drawing zone
            RectangleF zone = GetZone();
            // The carriage back distance is cut from the height first, then each side is divided
            // by 12. A 240 by 372 zone with a back distance of 12 gives 20 × 30 = 600.
            zone.Height -= GetCarriageBackDistance();
            zone.Width = zone.Width / 12f;
            zone.Height = zone.Height / 12f;
            return zone.Width * zone.Height;
        }

        private float GetTotalSystemWidth()
        {
            return GetSize().Width;
        }

        private bool HasColumn()
        {
            // True when either the system's own Column option or the general no-shelving option
            // calls for a column.
            return HasColumnInstead() || GeneralOption.NoShelvingOption.Value.HasColumn();
        }

        private void ConfigureWoodFloor()
        {
            // The flag is cleared on every row and then set on the first aisle only, so the floor
            // comment is drawn at most once.
            foreach (Row row in Rows)
                row.ShowWoodFloor = false;

            if (ManagerRows.GetFirstAisle() != null) ManagerRows.GetFirstAisle().ShowWoodFloor = true;
        }

        private void ConfigureFrontPanel()
        {
            // Mobile systems always get front panels turned on; fixed systems keep their setting.
            if (!IsFixedOnFloor())
                GeneralOption.FrontPanels.Value = true;
        }

        private void ConfigureNoShelving()
        {
            // When a column is used, card holders are turned off.
            if (HasColumn()) 
                GeneralOption.CardHolders.Value = false;
        }

        private void ConfigurePowerComment()
        {
            // The power text is reset on every Configure, so any edit made to it earlier is
            // replaced.
            GetAnnotationManager().Annotations().CmtPower.Text = "POWER 15A";

        }

        private void CopyGenericConfig(GenericSystem system)
        {
            if (system == null) return;

            Column.Copy(system.Column);
        }

        private static Carriage CreateCarriage(bool doubleFace, bool mobile)
        {
            // All new carriages start with HasLockKey off; only the face and mobility flags vary.
            return new Carriage { IsDoubleFace = doubleFace, IsMobile = mobile, HasLockKey = false };
        }

        private void DrawPlan_CommentFullBackLeft(IGraphics2D drawer)
        {
            Carriage carriage = ManagerRows.GetCarriageRowLeft()?.Carriages.First;
            if (carriage == null) return;
            if (!carriage.HasFullBackLeft()) return;

            Comment2D comment = GetAnnotationManager().Annotations().CmtFullBackPanelLeft;
            // Anchored on the carriage's left edge at half its zone height, with the text 30 to
            // the left. The wording depends on HasFullBackPanel.
            float x = carriage.Zone.X, y = carriage.Zone.Height / 2;
            comment.PtA.Create(x, y);
            comment.PtB.Create(x - 5, y);
            comment.PtText.Create(x - 30, y + 20);
            comment.Text = carriage.HasFullBackPanel ? Globalization.GetDocumentText("FULL BACK PANEL") : Globalization.GetDocumentText("CENTER BACK PANEL");
            comment.IsActive = true;
            comment.Draw(drawer);
        }

        private void DrawPlan_CommentFullBackRight(IGraphics2D drawer)
        {
            Carriage carriage = ManagerRows.GetCarriageRowRight()?.Carriages.First;
            if (carriage == null) return;

            if (!carriage.HasFullBackRight()) return;
            Comment2D comment = GetAnnotationManager().Annotations().CmtFullBackPanelRight;
            // Mirrors the left comment, anchored on the carriage's right edge with the text 30 to
            // the right.
            float x = carriage.Zone.X + carriage.Zone.Width, y = carriage.Zone.Height / 2;
            comment.PtA.Create(x, y);
            comment.PtB.Create(x + 5, y);
            comment.PtText.Create(x + 30, y + 20);
            comment.Text = carriage.HasFullBackPanel ? Globalization.GetDocumentText("FULL BACK PANEL") : Globalization.GetDocumentText("CENTER BACK PANEL");
            comment.IsActive = true;
            comment.Draw(drawer);
        }

        private void DrawPlan_CommentRamp(IGraphics2D drawer, Row aisle, Comment2D comment, bool isFront)
        {
            Rail rail;
            PointF ptStart = new PointF(0, 0);
            PointF ptArrow = new PointF(0, -20);
            PointF ptText = new PointF(-10, -40);
            Ramp ramp;

            // The front ramp uses the first rail and the rear ramp uses the last. If either the
            // rail or the ramp is missing, the comment is turned off.
            if (isFront)
            {
                rail = Rails.First;
                ramp = GetFrontRamp();
            }
            else
            {
                rail = Rails.Last;
                ramp = GetRearRamp();
            }

            if (rail == null)
            {
                comment.IsActive = false;
                return;
            }
            if (ramp == null)
            {
                comment.IsActive = false;
                return;
            }


            if (isFront)
            {
                // The front comment starts one ramp depth before the rail's A position, and its
                // arrow and text offsets point upward.
                ptStart.Y = rail.GetPosA(true) - ramp.Depth;
            }
            else
            {
                // The rear comment starts one ramp depth past the rail's B position, and both
                // offsets are negated so they point downward. The arrow offset -20 becomes 20, and
                // the text offset -40 becomes 40.
                ptStart.Y = rail.GetPosB(false) + ramp.Depth;
                ptArrow.Y = -ptArrow.Y;
                ptText.Y = -ptText.Y;
            }
            if (aisle != null)
            {
                comment.Arrow.eDirection = Arrow.Direction.Up;
                comment.PtA.Create(aisle.Zone.X + aisle.Zone.Width / 2, ptStart.Y);
                comment.PtB.Create(aisle.Zone.X + aisle.Zone.Width / 2 + ptArrow.X, ptStart.Y + ptArrow.Y);
                comment.PtText.Create(aisle.Zone.X + aisle.Zone.Width / 2 + ptText.X, ptStart.Y + ptText.Y);
                // The comment is centred on the aisle, with the rail comment and the ramp comment
                // on separate lines.
                comment.Text = GetRailComment() + "\r\n" + ramp.GetComment();
                comment.IsActive = true;
                comment.Draw(drawer);
                return;
            }
            comment.IsActive = false;
        }

        protected void ValidateCarriagesRatio(String title)
        {
            // Applies to mobile carriages only. A highest ratio of 5 or more raises a warning, not
            // an error.
            if (GetMaxWidthHeightRatio(GetAllMobileCarriages()) >= 5)
                MessageManager.Instance.AddWarning(title + ": the height/depth ratio of some carriages requires engineering analysis. Please contact Tortatia.");
        }

        protected void ValidateShelving()
        {
            Shelving().Validate(this);
        }

        protected float GetMaxWidthHeightRatio(IEnumerable<Carriage> carriages)
        {
            // DefaultIfEmpty gives 0 when there are no carriages, so the Max call never sees an
            // empty sequence.
            return carriages.Select(GetWidthHeightRatio).DefaultIfEmpty().Max();
        }

        protected float GetWidthHeightRatio(Carriage carriage)
        {
            var carriageWidth = carriage.GetCarriageWidth();
            var wheelDistance = GetWheelDistance(carriageWidth);
            var legsLength = GetCarriageHeight();
            var shelvingHeight = carriage.GetHighestShelvingHeight();
            // The ratio is the legs plus the tallest shelving, over the wheel distance. With legs
            // of 6, shelving of 90 and a width of 31.5, the default wheel distance is 24 and the
            // ratio is 96 / 24 = 4.
            return (legsLength + shelvingHeight) / wheelDistance;
        }

        protected virtual float GetWheelDistance(float carriageWidth)
        {
            // By default the wheel distance is the carriage width less 7.5.
            return carriageWidth - 7.5f;
        }

        protected void DrawLayoutCanopyOverall(IGraphics2D drawer)
        {
            // This method reuses the CmtDetails annotation that DrawPlan_CommentDetails also uses.
            // Whichever of the two runs later sets that object's text and position.
            FormattedComment2D comment = GetAnnotationManager().Annotations().CmtDetails;
            RectangleF zone = GenericService.Get(GetZone());
            comment.Text = $"\nOVERALL CANOPY:\n\t{SquareFeet} SQ. FT.";
            comment.PtA.Create(zone.Width, zone.Height / 2);
            comment.PtB.Create(zone.Width, zone.Height / 2);
            comment.PtText.Create(zone.Width + 10, zone.Height / 2);
            comment.IsActive = true;
            comment.HideArrow = true;
            comment.IsVisible = ShowOverallCanopy;
            
            // Drawn only when ShowOverallCanopy is set; SquareFeet must already hold the value
            // from ConfigureSquareFeet.
            if (ShowOverallCanopy) 
                comment.Draw(drawer);
        }

        protected void ValidateSeismicRails()
        {
            // An error is added only when seismic rails are missing, they are needed, and
            // SkipValidateSeismicRail is off. The checks run in that order.
            if (HasSeismicRails())
                return;

            if (!NeedSeismicRails())
                return;
            
            if (SkipValidateSeismicRail) 
                return;
            
             AddError(
                               "Tortatia suggests using seismic rails for your application but you have selected standard rails instead.");

        }

        protected virtual bool HasSeismicRails()
        {
            return false;
        }

        protected bool NeedSeismicRails()
        {
            const float max = 4, zone3 = 3;
            // Zone 3 or higher always needs seismic rails. Otherwise the highest ratio must be
            // strictly above 4.
            if (SeismicZone.Value >= zone3) return true;
            return GetHighestCarriageRatio() > max;
        }

        private float GetCarriageRatio(Carriage carriage)
        {
            float a = GetCarriageHeight();
            float b = carriage.GetCarriageWidth();
            float c = carriage.GetHighestShelvingHeight();
            // Divides by the full carriage width, not the wheel distance. The carriage from the
            // example above gives 96 / 31.5 ≈ 3.05 here, so it does not call for seismic rails.
            return (a + c) / b;
        }

        private float GetHighestCarriageRatio()
        {
            // Covers all carriages, mobile or fixed, and gives 0 when there are none.
            return GetAllCarriages().Select(GetCarriageRatio).DefaultIfEmpty(0).Max();
        }

        protected bool HasNoAisleNoCarriages()
        {
            // True only when every aisle has zero width and no row holds a carriage.
            return HasNoVisibleAisle() && HasNoCarriages();
        }

        protected bool HasNoVisibleAisle()
        {
            // Aisles all of zero width count as no visible aisle, and an empty list also sums to
            // 0, which counts the same way.
            return GetAllAisles().Sum(aisle => aisle.Width) == 0;
        }

        protected bool HasNoCarriages()
        {
            return !HasCarriages();
        }

        protected bool HasCarriages()
        {
            return GetAllCarriages().Any();
        }
    }
}
