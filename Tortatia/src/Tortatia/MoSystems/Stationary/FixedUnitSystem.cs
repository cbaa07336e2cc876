/*
 * Models a stationary shelving system, fixed either on the floor or on a carriage, and turns it
 * into a bill of materials, drawings and property dialogs. Calculate first runs Initialize, which
 * copies DoubleFace onto the carriages. It then adds shelving, wall angles, anchoring kits,
 * levelers, kick strip, Galrotor anchors, card holders and keys in a fixed order, all under the
 * shelving's default color. FixedOnCarriage drives most of the geometry: floor-fixed units get no
 * carriage or floor height, no false floor and no bumpers drawn. The anchoring option is filtered
 * so its counts follow the current frame count.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.LoadComputation;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Galrotor;
using Tortatia.MoSystems.Telletra;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.RegistryOptions;

namespace Tortatia.MoSystems.Stationary
{
    public class FixedUnitSystem : GenericSystem, ILoadComputation
    {
        public const string Name = "Stationary";

        public bool DoubleFace;
        public bool FixedOnCarriage;
        public bool FrontPanel;

        /// <summary>
        /// Zero means no base shelf depth is set; GetBaseShelfDepth then falls back to the
        /// inherited depth.
        /// </summary>
        public float BaseShelfDepth
        {
            get
            {
                return this.DefaultOption.BaseShelfDepth.Value;
            }
        }

        public bool KickStripSameColor;
        public bool Levelers;

        /// <summary>
        /// Filtered through AnchoringFilter, registered in the constructor, so its counts track the
        /// frame count.
        /// </summary>
        public CustomOption<AnchoringOption> Anchoring = new();

        public PanelTypeEnum PanelType;
        /// <summary>
        /// SameAsFront makes the rear face follow PanelType; GetPanelType resolves it.
        /// </summary>
        public PanelTypeEnum RearPanelType = PanelTypeEnum.SameAsFront;

        public FixedUnitSystem()
        {
            this.AvailableShelvings = GetAvailableShelvings;
            RegistryOptionsCommand.SetValue(this.Options, "Stationary", true);
            // Stationary units have no bumpers: the bumper value is forced to 0 here, and both
            // bumper filters also return 0.
            this.GeneralOption.Bumper.SetCustomValue(0f);
            // Registers AnchoringFilter as the filter for the anchoring option.
            this.Anchoring.SetDelegate(AnchoringFilter, true);
        }

        /// <summary>
        /// SmartShelf, Hybria, CabinetStyle, 4DWideSpan and GreenRak are always offered. Galrotor
        /// is left out when the client has the NO_GALROTOR feature, and 4DWideSpanOld is added only
        /// when IsTortatia is true.
        /// </summary>
        public static GenericCollection<string> GetAvailableShelvings(BaseSystem system)
        {
            GenericCollection<string> vblCol = new()
            {
                "SmartShelf"
            };

            if (!MoClientAccess.HasFeature("NO_GALROTOR"))
            {
                vblCol.Add("Galrotor");
            }
            vblCol.Add("Hybria");
            vblCol.Add("CabinetStyle");
            vblCol.Add("4DWideSpan");
            vblCol.Add("GreenRak");
            if (MoClientAccess.IsTortatia()) { vblCol.Add("4DWideSpanOld"); }

            return vblCol;
        }

        /// <summary>
        /// The incoming value is ignored. A custom option keeps the user's unfiltered settings with
        /// Count refreshed. Otherwise a new option sets both Count and WallCount to the frame
        /// count, with FloorCount 0 and AnchoringType left at Default. For example, rows with 3 and
        /// 4 frame sections give Count 7 and WallCount 7.
        /// </summary>
        public AnchoringOption AnchoringFilter(AnchoringOption value)
        {
            if (this.Anchoring.Custom)
            {
                // Updates the stored option in place so the wall-angle choices offered by the view
                // model track the current frame count.
                this.Anchoring.UnfilteredValue.Count = this.GetFrameCount();
                return this.Anchoring.UnfilteredValue;
            }

            AnchoringOption option = new()
            {
                Count = GetFrameCount()
            };

            option.WallCount = option.Count;
            option.FloorCount = 0;

            return option;
        }

        public override void Calculate(BOM quote)
        {
            // Initialize runs first so every carriage carries the system's DoubleFace flag before
            // any calculator reads IsDoubleFace.
            this.Initialize();
            this.InitializeDifferentKeysCount();

            quote.SetSystemName(this.GetGlobalName());
            // Everything added before the matching PopDefaultColor defaults to the shelving color.
            quote.PushDefaultColor(GetShelvingColor());

            base.Calculate(quote);

            CalculateShelving(quote, true);

            // The order of these calculators fixes the order of their lines in the quote.
            WallAngleCalculator.Calculate(quote, this);

            AnchoringKitCalculator.Calculate(quote, this);

            LevelerCalculator.Calculate(quote, this);

            this.CalculateSameColor(quote);

            GalrotorAnchorCalculator.Calculate(quote, this);

            CardHolderCalculator.Calculate(quote, this);

            CalculateDifferentKeys(quote);

            quote.PopDefaultColor();

            return;
        }

        public override bool CanCustomizeSectionDoors()
        {

            return true;
        }

        public override string Description()
        {
            CarriageLength carriageLength = this.GeneralOption.CarriageLength.Value;
            string faceText = this.DoubleFace ? "DF" : "SF";

            // Joins the shelving, DF or SF for the face, and the carriage length and sub-length
            // texts, separated by spaces.
            return string.Format("{0} {1} {2} {3}", this.Shelving(), faceText, carriageLength.LengthText, carriageLength.SubLengthText);
        }

        public override float FilterBumperLeft(float value)
        {
            return 0;
        }

        public override float FilterBumperRight(float value)
        {
            return 0;
        }

        public override float GetBaseHeight()
        {
            // Galrotor fixed on the floor always uses a base height of 3.
            if (!(this.Shelving() is GalrotorShelving)) return base.GetBaseHeight();
            if (!this.IsFixedOnFloor()) return base.GetBaseHeight();
            return 3;
        }

        /// <summary>
        /// Only shelving that reports a base shelf depth (Galrotor) gets the 0.1875 allowance. A
        /// set BaseShelfDepth of 24 gives 24.1875; an unset one (0) gives the inherited depth plus
        /// 0.1875.
        /// </summary>
        public override float GetBaseShelfDepth(AbstractShelving shelving, float shelfDepth)
        {
            if (!this.HasBaseShelfDepth(shelving))
            {
                return base.GetBaseShelfDepth(shelving, shelfDepth);
            }

            if (this.BaseShelfDepth != 0)
            {
                return this.BaseShelfDepth + 0.1875f;
            }

            return base.GetBaseShelfDepth(shelving, shelfDepth) + 0.1875f;
        }

        public override float GetCarriageHeight()
        {
            // A carriage-mounted unit has carriage height 5 and floor height 2; a floor-fixed unit
            // has 0 for both.
            return this.FixedOnCarriage ? 5 : 0;
        }

        public override VRange GetCarriageLengthRange(bool enableUnlimited)
        {
            // Stationary units place no limit on carriage length.
            return new VRange(0, float.MaxValue);
        }

        public override ItemComment GetClosurePanel()
        {
            return new ItemComment("", "", Globalization.GetDocumentText("CLOSED UPRIGHT PARTITIONS"));
        }

        public override string GetCoreName()
        {
            return "Stationary";
        }
        
        static ElevationContext GetElevationContext(Section section)
        {
            return new SectionElevationContext(section);
        }
        
        public override RectangleF GetElevationSize(Section section)
        {
            // The size is found by drawing the elevation into a drawer that only records bounds,
            // so it always matches what DrawElevation produces.
            var drawer = new BoundsGraphics2D(true, 3.25f);
            this.DrawElevation(drawer, GetElevationContext(section));
            return drawer.GetBounds();
        }

        public override float GetFloorHeight()
        {
            return this.FixedOnCarriage ? 2 : 0;
        }

        /// <summary>
        /// Sums the frame sections built for every carriage of every row; it counts sections, not
        /// the frames inside them that AnchoringKitCalculator iterates.
        /// </summary>
        public int GetFrameCount()
        {
            return this.Rows.Sum(GetFrameCount);
        }

        private static int GetFrameCount(Row row)
        {
            return row.Carriages.Sum(GetFrameCount);
        }

        private static int GetFrameCount(Carriage carriage)
        {
            FrameCollection frameSections = FrameService.Build(carriage);

            return frameSections.Count;
        }

        public Carriage GetMainCarriage()
        {
            // The first fixed carriage, or null when there is none.
            return this.GetAllFixedCarriages().FirstOrDefault();
        }
        
        /// <summary>
        /// The front face uses PanelType, and the rear face uses RearPanelType unless that is
        /// SameAsFront. Slat wall is allowed only on floor-fixed units and otherwise falls back to
        /// Default. Default resolves to Textured when the shelving has the TexturedPanels option,
        /// and to Plain when it does not. For example, a carriage-mounted unit with PanelType
        /// SlatWall and shelving without TexturedPanels gives Plain.
        /// </summary>
        public PanelTypeEnum GetPanelType(bool isFront)
        {
            PanelTypeEnum panelType = isFront || this.RearPanelType == PanelTypeEnum.SameAsFront ? this.PanelType : this.RearPanelType;

            if (panelType == PanelTypeEnum.SlatWall && !IsFixedOnFloor())
            {
                panelType = PanelTypeEnum.Default;
            }

            if (panelType != PanelTypeEnum.Default)
            {
                return panelType;
            }

            if (!this.Shelving().HasOption("TexturedPanels")) return PanelTypeEnum.Plain;
            return PanelTypeEnum.Textured;
        }

        public override bool HasRamp(SystemOption rampOption)
        {
            return false;
        }

        public bool HasTexturedPanel(bool isFront)
        {
            return this.GetPanelType(isFront) == PanelTypeEnum.Textured;
        }

        public bool HasSlatPanel(bool isFront)
        {
            return this.GetPanelType(isFront) == PanelTypeEnum.SlatWall;
        }

        public override void Initialize()
        {
            base.Initialize();

            this.InitializeFaces();
        }

        /// <summary>
        /// Copies the system-wide DoubleFace flag onto every carriage of every managed row.
        /// </summary>
        public void InitializeFaces()
        {
            foreach (Row row in this.ManagerRows.Rows)
            {
                foreach (Carriage carriage in row.Carriages)
                {
                    carriage.IsDoubleFace = this.DoubleFace;
                }
            }
        }

        public override bool IsFixedOnFloor()
        {
            return !this.FixedOnCarriage;
        }

        public override bool NewCarriage()
        {
            return true;
        }

        public override bool ShowCarriageProperties()
        {
            return CarriageForm.Show(this);
        }

        /// <summary>
        /// Changes made in the window are written back only when it closes with confirmation;
        /// otherwise Cancel is returned and Save is skipped.
        /// </summary>
        public override DialogResult ShowProperties()
        {
            StationaryViewModel model = new(this);
            model.Load();

            if (!UIService.OpenWindow(model))
            {
                return DialogResult.Cancel;
            }

            model.Save();

            return DialogResult.OK;
        }

        public override bool ShowSectionProperties()
        {
            return Products.Shared.SectionForm.Show(this);
        }

        public override string ToString()
        {
            return "Stationary Unit";
        }

        public override void Validate()
        {
            base.Validate();
            this.ValidateShelving();

            // Textured panels still validate, but get an important message instead of an error.
            if (PanelType == PanelTypeEnum.Textured || RearPanelType == PanelTypeEnum.Textured)
            {
                MessageManager.Instance.AddImportant("Textured panels have been discontinued.");
            }
        }

        /// <summary>
        /// Mechanical carriage parts are added only for carriage-mounted units; panels and the
        /// front and back panel items are added for every carriage.
        /// </summary>
        protected override void Calculate(BOM quote, Carriage carriage)
        {
            if (FixedOnCarriage)
            {
                TelletraMechanicalCarriageCalculator.Create(carriage).Calculate(quote);
            }

            PanelCalculator.Calculate(quote, carriage);

            carriage.FrontPanel.CalculateBOM(quote);
            carriage.BackPanel.CalculateBOM(quote);
        }

        protected override float GetCarriageBackDistance()
        {
            // Back distance is the main carriage's back panel depth, or 0 when there is no main
            // carriage or no back panel.
            if (this.GetMainCarriage() == null) { return 0; }
            if (this.GetMainCarriage().BackPanel == null) { return 0; }

            return this.GetMainCarriage().BackPanel.GetDepth();
        }

        public override void Configure()
        {
            base.Configure();

            // Set after base.Configure so it overrides whatever the base set for Column.
            this.Column.Value = false;
        }

        protected override void RemoveWoodPanels()
        {
            base.RemoveWoodPanels();


            // Under the no-wood-panels option, wood-only front or rear panels are reset to
            // Default, which GetPanelType then resolves to Plain or Textured.
            if (MoClientAccess.NoWoodPanelsAndTopsOption)
            {
                if (this.PanelType == PanelTypeEnum.WoodOnly) { this.PanelType = PanelTypeEnum.Default; }
                if (this.RearPanelType == PanelTypeEnum.WoodOnly) { this.RearPanelType = PanelTypeEnum.Default; }
            }
        }

        protected override void ConfigureGroupShelf(GroupShelf groupShelf)
        {
            // Only floor-fixed Galrotor shelving needs a seismic base shelf.
            if (!IsFixedOnFloor()) return;
            if (!GenericService.IsObjectIsOrInherits(this.Shelving(), typeof(GalrotorShelving))) return;

            // For floor-fixed Galrotor the first shelf must be a base shelf matching the seismic
            // zone; a non-base first shelf is replaced in place.
            Shelf shelf = groupShelf.GetShelfs().GetSafe(0);
            if (shelf != null)
            {
                if (shelf.IsBaseShelf()) { return; }

                groupShelf.RemoveShelf(shelf);
                groupShelf.InsertShelf(0, Shelf.NewShelf(shelf.GetBaseShelf(this.SeismicZone.Value), false));
                return;
            }

            // Since there is no shelf defined on this shelf, we assign a default shelf...
            shelf = Shelf.NewShelf("LS36A");
            groupShelf.AddShelf(Shelf.NewShelf(shelf.GetBaseShelf(this.SeismicZone.Value), false));
        }

        protected override void ConfigurePanelDepth(FrontRearPanel panel, Carriage carriage)
        {
            base.ConfigurePanelDepth(panel, carriage);

            // For Galrotor, old panels are 1.5 deep on floor-fixed units and 2 otherwise; new
            // panels are always 2.
            if (carriage.ShelvingId == "Galrotor")
            {
                if (this.HasOldPanel)
                {
                    if (carriage.System.IsFixedOnFloor() || carriage.IsFixedOnFloor)
                    {
                        panel.Depth = 1.5f;
                    }
                    else
                    {
                        panel.Depth = 2;
                    }
                }
                else
                {
                    panel.Depth = 2;
                }
            }

            // These run after the Galrotor rules and override them: slat wall forces depth 2, and
            // wood-only, checked last, forces 0.
            if (this.HasSlatPanel(panel.IsFront))
            {
                panel.Depth = 2f;
            }
            if (this.GetPanelType(panel.IsFront) == PanelTypeEnum.WoodOnly)
            {
                panel.Depth = 0;
            }
        }

        protected override void ConfigurePanelWidth(FrontRearPanel panel, Carriage carriage)
        {
            // Carriage-mounted units keep the inherited width; only floor-fixed panels are widened
            // below.
            if (!IsFixedOnFloor())
            {
                base.ConfigurePanelWidth(panel, carriage);
                return;
            }

            float carriageWidth = carriage.GetCarriageWidth();

            switch (this.Shelving().GetName())
            {
                case "SmartShelf":
                case "Hybria":
                    // Floor-fixed panels are widened: SmartShelf/Hybria by 0.5 for double face or
                    // 0.75 for single; Galrotor by 0.75 or 0.375. Note SmartShelf checks the
                    // system flag and Galrotor the carriage flag.
                    carriageWidth += DoubleFace ? 0.5f : 0.75f;
                    break;
                case "Galrotor":
                    carriageWidth += carriage.IsDoubleFace ? 0.75f : 0.375f;
                    break;
                default:
                    break;
            }

            // The carriage's extra panel width is added after the shelving allowance. For example,
            // a floor-fixed single-face SmartShelf carriage 36 wide gives 36.75 plus that extra.
            carriageWidth += carriage.GetExtraPanelWidth();

            panel.SetWidth(carriageWidth);
        }

        /// <summary>
        /// Only sections with cabinet doors get a second elevation, drawn 15 to the right with a
        /// WITH DOOR title and the doors placed at floor plus carriage height. The method returns
        /// the extra height used (section height plus 25), or 0 when there are no doors.
        /// </summary>
        protected override float DrawElevation_Extra(IGraphics2D drawer, float x, Section section)
        {
            if (!section.CabinetDoors.Value)
            {
                return 0;
            }

            float y = this.GetFloorHeight() + section.Carriage.CarriageHeight();

            x += 15;

            // Hidden while the door elevation is drawn and shown again afterwards; the two calls
            // must stay paired.
            CanvasOptions.Main.Hide();

            DrawElevationC(drawer, x, GetElevationTitle(section) + "\r\nWITH DOOR", false, section, GroupShelf.Side.Left);

            List<CabinetDoor> cabinetDoors = CabinetDoor.GetCabinetDoors(section);

            foreach (CabinetDoor cabinetDoor in cabinetDoors)
            {
                cabinetDoor.DrawSide(drawer, x, y);
            }

            CanvasOptions.Main.Show();

            return section.Height + 25;
        }

        protected override void DrawElevationB_CarriageDimension(IGraphics2D drawer, Section section, float x)
        {
            // Galrotor sections show no carriage dimension in this elevation.
            if (Section.GetShelving(section) is GalrotorShelving) { return; }

            base.DrawElevationB_CarriageDimension(drawer, section, x);
        }

        protected override void DrawElevationC_Base(IGraphics2D drawer, float x, Section section)
        {
            // Floor-fixed units have no carriage to draw under the section.
            if (this.FixedOnCarriage)
            {
                section.Carriage.DrawElevationC(drawer, x, section);
            }
        }

        protected override void DrawFrontCarriageBase(IGraphics2D drawer, Carriage carriage)
        {
            if (!this.FixedOnCarriage)
            {
                return;
            }

            base.DrawFrontCarriageBase(drawer, carriage);
        }

        protected override void DrawFrontCarriageBumpers(IGraphics2D drawer, Carriage carriage)
        {
            // Bumpers are drawn only for carriage-mounted units.
            if (!this.IsFixedOnFloor())
            {
                base.DrawFrontCarriageBumpers(drawer, carriage);
            }
        }

        protected override float GetFalseFloorHeight()
        {
            if (this.IsFixedOnFloor())
            {
                return 0;
            }

            // Carriage-mounted units sit on a false floor 1.375 high; floor-fixed units have none.
            return 1.375f;
        }

        protected override bool HasBaseShelfDepth(AbstractShelving shelving)
        {
            return shelving.GetName() == "Galrotor";
        }

        /// <summary>
        /// Stationary units draw no rail.
        /// </summary>
        protected override void OnDrawRail(IGraphics2D drawer, float x, float y, bool showDimensions)
        {

        }

        private void CalculateSameColor(BOM quote)
        {
            if (!this.KickStripSameColor)
            {
                return;
            }

            // One no-charge KSSAME line marks that the kick strip uses the same color.
            quote.AddProduct(1, "KSSAME", "", "", MoMoney.Material.MaterialEnum.NoCharge);
        }

        /// <summary>
        /// SameAsFront is meaningful only for RearPanelType, and Default is resolved by
        /// GetPanelType.
        /// </summary>
        public enum PanelTypeEnum
        {
            Default,
            Plain,
            Textured,
            WoodOnly,
            SlatWall,
            SameAsFront
        }
    }
}
