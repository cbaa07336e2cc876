/*
 * Prices, validates, draws and renders a mobile storage system built from carriages that roll on
 * rails over a modular floor. Settings live in the Data fields and are pushed by Configure into
 * the shared option objects, into Rails (rebuilt from Sections) and then into ModularFloor.
 * Calculate, Render and the plan drawing all depend on that state, so Configure must run first
 * after any setting changes; Calculate and Build call it themselves. Front and rear ends are
 * rebuilt as new FrontRearEnding objects on every call that needs them. AfterOpen upgrades older
 * saved data in version order, and the nested kit classes hold the part codes that pricing picks
 * by shelving type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Canvas;
using Foundation.Data;
using Foundation.Drawing3D;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using MoDraw;
using Utils.Core;
using DialogResult = global::System.Windows.Forms.DialogResult;
using Globalization = Foundation.Globalization;

namespace Tortatia.Products.SmartSpace
{
    public class SmartSpaceSystem : GenericSystem, IRails, Tortatia.LoadComputation.ILoadComputation
    {
        #region Constants

        public const string Title = "SmartSpace Light-Duty Storage System";
        public const string Name = "SmartSpace";
        /// <summary>
        /// BeforeSave stamps this value, and the upgrade chain in AfterOpen stops once Version
        /// reaches it, so raising it needs a matching UpgradeToVersion step.
        /// </summary>
        public const int LatestVersion = 3;
        public const float ColumnHeight = 42;

        #endregion

        #region Helpers

        /// <summary>
        /// Arrays are given in constructor order Unique, Starter, Adder, Ender, and each holds two
        /// format strings, so every rail gap adds two longeron products. The placeholder is filled
        /// with the gap length by AddLongerons. This kit is chosen only for "SmartShelf" shelving.
        /// </summary>
        private static readonly LongeronKit LongeronsWithMOCBrace = new LongeronKit(
            new[] { "SSP.600.103.{0:0000_8TH}", "SSP.600.103.{0:0000_8TH}" },
            new[] { "SSP.600.100.{0:0000_8TH}", "SSP.600.101.{0:0000_8TH}" },
            new[] { "SSP.600.102.{0:0000_8TH}", "SSP.600.102.{0:0000_8TH}" },
            new[] { "SSP.600.100.{0:0000_8TH}", "SSP.600.101.{0:0000_8TH}" });

        /// <summary>
        /// Chosen for "BoltedBULKRAK", both 4D wide span values and any other shelving string,
        /// including an empty one.
        /// </summary>
        private static readonly LongeronKit LongeronsWithoutMOCBrace = new LongeronKit(
            new[] { "SSP.600.403.{0:0000_8TH}", "SSP.600.403.{0:0000_8TH}" },
            new[] { "SSP.600.400.{0:0000_8TH}", "SSP.600.401.{0:0000_8TH}" },
            new[] { "SSP.600.402.{0:0000_8TH}", "SSP.600.402.{0:0000_8TH}" },
            new[] { "SSP.600.400.{0:0000_8TH}", "SSP.600.401.{0:0000_8TH}" });

        /// <summary>
        /// Arrays are given in constructor order Starter, Adder, Ender, and each holds two plain
        /// codes with no length placeholder. Only "BoltedBULKRAK" shelving uses this kit.
        /// </summary>
        private static readonly FramePlateKit BulkRakFramePlates = new FramePlateKit(
            new[] { "SSP.327.020", "SSP.327.021" },
            new[] { "SSP.327.022", "SSP.327.022" },
            new[] { "SSP.327.020", "SSP.327.021" });

        /// <summary>
        /// Used for both "4DWideSpan" and "4DWideSpanOld" shelving.
        /// </summary>
        private static readonly FramePlateKit WideSpan4DFramePlates = new FramePlateKit(
            new[] { "SSP.327.025", "SSP.327.026" },
            new[] { "SSP.327.027", "SSP.327.027" },
            new[] { "SSP.327.025", "SSP.327.026" });
        #endregion

        #region Core

        public float ColumnWidth
        {
            get
            {
                return 11;
            }
        }

        /// <summary>
        /// True when either end has a wood panel; CanHaveLockType refuses locks whenever this is
        /// set.
        /// </summary>
        public bool HasWoodPanel
        {
            get
            {
                return FrontWoodPanel.Value || RearWoodPanel.Value;
            }
        }

        public bool IsManual
        {
            get
            {
                return Mechanism.Value == MechanismEnum.Manual;
            }
        }

        public bool IsMechanical
        {
            get
            {
                return Mechanism.Value == MechanismEnum.Mechanical;
            }
        }

        /// <summary>
        /// When true, the outer rail gaps are shortened by 0.625 at each end, in GetRailDistances
        /// for pricing and in ConfigureFloor for rail positions. Both places must use the same
        /// amounts, or the priced longerons and the laid-out rails will disagree.
        /// </summary>
        public bool SmallerFrontRearSections
        {
            get { return FrontPanel.Value || Mechanism.Value == SmartSpaceSystem.MechanismEnum.Manual; }
        }

        /// <summary>
        /// Exact, case-sensitive comparison with the shelving key; SetDefaultShelfOption tests the
        /// same string directly.
        /// </summary>
        public bool IsBulkRak
        {
            get { return this.Shelving.Value == "BoltedBULKRAK"; }
        }

        /// <summary>
        /// Persisted version of the saved data. AfterOpen upgrades any value below LatestVersion,
        /// and BeforeSave overwrites it.
        /// </summary>
        public int Version;

        #endregion

        #region Fields

        /// <summary>
        /// Rebuilt from this system's settings and Rails in ConfigureFloor, then priced, drawn and
        /// rendered.
        /// </summary>
        protected readonly ModularFloor ModularFloor = new ModularFloor();
        /// <summary>
        /// ConfigureRails clears and refills this list with one rail at 0 and one after each
        /// section, so it normally holds Sections.Count + 1 rails. Anti-tip pricing and traverse
        /// pricing both read its count.
        /// </summary>
        protected readonly List<Rail> Rails = new List<Rail>();

        #endregion

        #region Data

        public Data<float> AisleWidth = new Data<float>(60);
        /// <summary>
        /// Read in this class only by UpgradeToVersion3, which seeds the per-end paint flags from
        /// it.
        /// </summary>
        public Data<bool> AntiSlipPaint = new Data<bool>(true);
        /// <summary>
        /// System-wide switch; when set, tape is priced on every ramp of the modular floor.
        /// </summary>
        public Data<bool> AntiSlipTape = new Data<bool>(false);
        public Data<int> CarriageCount = new Data<int>(4);
        public Data<ClosurePanelEnum> ClosurePanel = new Data<ClosurePanelEnum>(ClosurePanelEnum.FrontAndRearFrames);
		public Data<bool> DisableClosingPartitionSeismicZone = new Data<bool>(false);
        public Data<bool> Covers = new Data<bool>(false);
        public Data<bool> DualAccess = new Data<bool>(false);
        public Data<bool> SeismicRail = new Data<bool>(false);
        public Data<bool> Floor = new Data<bool>(false);
        public Data<bool> FloorLatchSafety = new Data<bool>(false);
        public Data<bool> FrontPanel = new Data<bool>(false);
        public Data<bool> FrontWoodPanel = new Data<bool>(false);
        public Data<bool> FrontRamp = new Data<bool>(false);
        /// <summary>
        /// Configure resets this to Ramp.RampEnum.Ramp on every call, as it does RearRampType.
        /// </summary>
        public Data<Ramp.RampEnum> FrontRampType = new Data<Ramp.RampEnum>();
        public Data<bool> FrontAntiSlipPaint = new Data<bool>(true);
        public Data<bool> RearRamp = new Data<bool>(false);
        public Data<Ramp.RampEnum> RearRampType = new Data<Ramp.RampEnum>();
        public Data<bool> RearAntiSlipPaint = new Data<bool>(true);
        public Data<HandleEnum> Handle = new Data<HandleEnum>(HandleEnum.SafeCrank);
        public Data<string> HandleColor = new Data<string>(ColorChart.Black.Name);
        [Obsolete]
        public Data<bool> HasPanels = new Data<bool>(false);
        public Data<bool> HasTops = new Data<bool>(true);
        public Data<MechanismEnum> Mechanism = new Data<MechanismEnum>(MechanismEnum.Mechanical);
        public Data<bool> RearPanel = new Data<bool>(false);
        public Data<bool> RearWoodPanel = new Data<bool>(false);
        public Data<bool> HasShims = new Data<bool>(true);
        public Data<bool> CardHolders = new Data<bool>(true);
        /// <summary>
        /// Read only by UpgradeToVersion1, which copies these values into Sections.
        /// </summary>
        public GenericCollection<Data<float>> SectionLengths = new GenericCollection<Data<float>>();
        /// <summary>
        /// Bay lengths in inches between consecutive rails. Their running sum places the rails, and
        /// their total is checked against GetValidCarriageRange.
        /// </summary>
        public GenericCollection<float> Sections = new GenericCollection<float>();
        [Obsolete]
        public Data<int> SectionsCount = new Data<int>(4);
        /// <summary>
        /// Index passed to Choices.GetShelfSupportOption during Configure.
        /// </summary>
        public Data<int> ShelfSupport = new Data<int>(0);
        /// <summary>
        /// Shelving key compared against literals such as "SmartShelf", "BoltedBULKRAK",
        /// "4DWideSpan" and "4DWideSpanOld" to pick kits, floor eligibility and closure-panel
        /// rendering.
        /// </summary>
        public Data<string> Shelving = new Data<string>("SmartShelf");
        public Data<float> ShelvingHeight = new Data<float>(96);
        public Data<float> BumperSize = new Data<float>(0.5f);
        public Data<string> WoodPanelColor = new Data<string>(WoodPanelChart.Chestnut.Name);
        public Data<string> PanelColor = new Data<string>(ColorChart.Default.Name);

        #endregion

        #region Inner Types

        /// <summary>
        /// Configure maps None to no closing partitions, and the other values to ALL, BOTH or REAR
        /// partition kinds.
        /// </summary>
        public enum ClosurePanelEnum
        {
            None,
            AllFrames,
            FrontAndRearFrames,
            RearFrameOnly
        }

        /// <summary>
        /// The BlackProw values are rewritten to SafeCrank values by ConfigureHandle, so after
        /// Configure only the two SafeCrank values remain.
        /// </summary>
        public enum HandleEnum
        {
            ShortBlackProw,
            ShortSafeCrank,
            BlackProw,
            SafeCrank
        }

        public enum MechanismEnum
        {
            Mechanical,
            Manual
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Defaults give three 36-inch sections, so ConfigureRails produces four rails at 0, 36, 72
        /// and 108.
        /// </summary>
        public SmartSpaceSystem()
        {
            DefaultOption.ShelfType = "QS";
            DefaultOption.ShelfDepth.Value = 12;
            Sections.Add(36);
            Sections.Add(36);
            Sections.Add(36);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Separate ifs instead of else-if let a file at version 0 run all three upgrades in turn,
        /// since each step sets Version for the next check. The BulkRak check runs after the
        /// upgrades, and the message appears only when some carriage was actually changed.
        /// </summary>
        public override void AfterOpen()
        {
            if (this.Version == 0)
            {
                this.UpgradeToVersion1();
            }
            if (this.Version == 1)
            {
                this.UpgradeToVersion2();
            }
            if (this.Version == 2)
            {
                this.UpgradeToVersion3();
            }
            if (ConvertBulkRakToSingleFace())
            {
                ShowBulkRakSingleFaceMessage();
            }
        }

        /// <summary>
        /// Saved files always record the latest version, so AfterOpen doesn't re-run upgrades.
        /// </summary>
        public override void BeforeSave()
        {
            this.Version = LatestVersion;
        }

        /// <summary>
        /// Plan drawing goes to a FakeGraphics2D, so the drawing code runs without a visible canvas
        /// once the system is initialized and configured.
        /// </summary>
        public void Build()
        {
            this.Initialize();
            this.Configure();
            this.DrawPlan(new Foundation.Canvas.FakeGraphics2D());
        }

        /// <summary>
        /// Configure runs first so that Rails, ModularFloor and the option objects match the
        /// current settings before anything is priced. The floor and its ramps are added before the
        /// per-carriage parts.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            this.Configure();
            quote.SetSystemName(this.GetName());
            this.CalculateModularFloor(quote);
            this.CalculateCarriages(quote);
        }

        /// <summary>
        /// The order matters. The handle is normalized before its name is copied, and the options
        /// are filled before base.Configure. Wood panels are cleared after base.Configure and
        /// before they are copied to DefaultOption. Rails are rebuilt before the floor copies them,
        /// and lock types are checked last, once panel and floor flags are final.
        /// </summary>
        public override void Configure()
        {
            this.ConfigureHandle();
            this.FrontRampType.Value = Ramp.RampEnum.Ramp;
            this.RearRampType.Value = Ramp.RampEnum.Ramp;
            // Sets a document-wide value, not just this system's.
            MoDrawApp.CurrentDocument.SeismicZone = SeismicZone.Value;
            DefaultOption.ShelfSupportOption.Value.Copy(Choices.Instance.GetShelfSupportOption(this.ShelfSupport.Value));
            DefaultOption.Height.Value = this.ShelvingHeight.Value;
            GeneralOption.Shelving = this.Shelving.Value;
            GeneralOption.DualAccess = this.DualAccess.Value;
            GeneralOption.Tops.Value = this.HasTops.Value;
            GeneralOption.CanopyTopType.Value = this.HasTops.Value ? CanopyTop.TypeEnum.Full : CanopyTop.TypeEnum.None;
            switch (this.ClosurePanel.Value)
            {
                case ClosurePanelEnum.None:
                    GeneralOption.ClosingPartitions.Exists = false;
                    break;
                case ClosurePanelEnum.AllFrames:
                    GeneralOption.ClosingPartitions.Exists = true;
                    GeneralOption.ClosingPartitions.Kind = ClosingPartitionOption.ClosingPartitionEnum.ALL;
                    break;
                case ClosurePanelEnum.FrontAndRearFrames:
                    GeneralOption.ClosingPartitions.Exists = true;
                    GeneralOption.ClosingPartitions.Kind = ClosingPartitionOption.ClosingPartitionEnum.BOTH;
                    break;
                case ClosurePanelEnum.RearFrameOnly:
                    GeneralOption.ClosingPartitions.Exists = true;
                    GeneralOption.ClosingPartitions.Kind = ClosingPartitionOption.ClosingPartitionEnum.REAR;
                    break;
            }
            GeneralOption.DisableClosingPartitionSeismicZone = this.DisableClosingPartitionSeismicZone.Value;
            GeneralOption.FloorOption.Exists = false;
            GeneralOption.RampOption.Exists = false;
            // The carriage length is cleared and marked non-custom before the section lengths are
            // loaded, so it always mirrors Sections.
            GeneralOption.CarriageLength.Value.Clear();
            GeneralOption.CarriageLength.Value.Custom = false;
            GeneralOption.CarriageLength.Value.SetLengths(this.Sections);
            GeneralOption.WeldedFrames = true;
            GeneralOption.Bumper.Value = this.BumperSize.Value;
            HandleOption.Value.Name = MechanicalHandle.GetHandleName(this.Handle.Value);
            GeneralOption.NoShelvingOption.Value.Exists = false;
            GeneralOption.NoShelvingOption.Value.FrontType = "";
            base.Configure();
            // When this client option is on, both wood panel flags are turned off and stay off in
            // the saved settings.
            if (MoClientAccess.NoWoodPanelsAndTopsOption)
            {
                FrontWoodPanel.Value = false;
                RearWoodPanel.Value = false;
            }
            GeneralOption.FrontPanels.Value = this.FrontPanel.Value;
            GeneralOption.EndPanels.Value = this.RearPanel.Value;
            GeneralOption.CardHolders.Value = this.CardHolders.Value;
            DefaultOption.WoodPanelFront.Value = this.FrontWoodPanel.Value;
            DefaultOption.WoodPanelRear.Value = this.RearWoodPanel.Value;
            this.ConfigureRails();
            this.ConfigureFloor();
            this.ConfigureLockType();
        }

        /// <summary>
        /// Runs at the start of every Configure, so the stored Handle value itself is rewritten,
        /// not just the value that gets priced.
        /// </summary>
        private void ConfigureHandle()
        {
            // convert black prow to safe crank
            // convert short black prow to short safe crank
            // because black prow is deprecated
            if (Handle.Value == HandleEnum.BlackProw)
            {
                Handle.Value = HandleEnum.SafeCrank;
            }
            if (Handle.Value == HandleEnum.ShortBlackProw)
            {
                Handle.Value = HandleEnum.ShortSafeCrank;
            }
        }

        /// <summary>
        /// Blanks the lock type of every carriage that CanHaveLockType rejects; eligible carriages
        /// keep whatever lock type they already have.
        /// </summary>
        private void ConfigureLockType()
        {
            foreach (Carriage carriage in this.GetAllCarriages())
            {
                if (!this.CanHaveLockType(carriage.IsMobile))
                {
                    carriage.LockType = "";
                }
            }
        }

        /// <summary>
        /// The handle part of the panel is always hidden, and the width comes from a freshly
        /// configured front ending through ConfigurePanelWidth.
        /// </summary>
        public override void ConfigurePanel(FrontRearPanel panel, Carriage carriage)
        {
            panel.Exists.SetDefaultValue();
            panel.Handle.Exists = false;
            this.ConfigurePanelHeight(panel, carriage);
            this.ConfigurePanelWidth(panel, carriage);
        }

        /// <summary>
        /// Sections is rebuilt from the other system's section widths. A rear ramp is set only when
        /// that system has a ramp and is dual access; the front ramp follows the ramp flag alone.
        /// </summary>
        public override void CopyConfig(BaseSystem system)
        {
            base.CopyConfig(system);
            this.ShelvingHeight.Value = system.DefaultOption.Height.Value;
            this.BumperSize.Value = system.GeneralOption.Bumper.Value;
            this.Sections.Clear();
            foreach (float section in system.GeneralOption.CarriageLength.Value.GetSectionWidths())
            {
                this.Sections.Add(section);
            }
            this.HasTops.Value = system.GeneralOption.Tops.Value;
            this.Floor.Value = system.GeneralOption.FloorOption.Exists;
            this.FrontRamp.Value = system.GeneralOption.RampOption.Exists;
            this.RearRamp.Value = system.GeneralOption.RampOption.Exists && system.GeneralOption.DualAccess;
        }

        public override void DrawElevationFull(Foundation.Canvas.IGraphics2D drawer)
        {
            this.DrawFrontView(drawer);
        }

        /// <summary>
        /// The baseline spans the rail length plus 20 and has zero height, and the rail is centered
        /// on it. For example, a 108 rail gives a 128 baseline and a 10 shift. Carriages are drawn
        /// 2 above the rail, and the origin advances by each row's width after that row, not after
        /// each carriage.
        /// </summary>
        public override void DrawFrontView(Foundation.Canvas.IGraphics2D drawer)
        {
            float railLength = this.GetRailLength();
            float width = railLength + 20;
            drawer.DrawRectangle(0, 0, width, 0);
            drawer.Translate((width - railLength) / 2, 0);
            drawer.DrawRectangle(0, 0, railLength, 1.375f);
            drawer.Translate(0, 2);
            foreach (Row row in ManagerRows.Rows)
            {
                foreach (Carriage carriage in row.Carriages)
                {
                    this.DrawFrontView(drawer, carriage);
                }
                drawer.Translate(row.GetSize().Width, 0);
            }
        }

        /// <summary>
        /// Matches the 3-inch base height used by the front-view base drawing and the 3D carriage
        /// cube.
        /// </summary>
        public override float GetCarriageHeight()
        {
            return 3;
        }

        public override string GetCoreName()
        {
            return Name;
        }

        public override bool HasFloor()
        {
            return this.Floor.Value;
        }

        /// <summary>
        /// Only "SmartShelf" shelving may have a floor; RemoveUnavailableFloor enforces this during
        /// validation.
        /// </summary>
        public static bool CanHaveFloor(string shelving)
        {
            return shelving == "SmartShelf";
        }

        /// <summary>
        /// Used as the vertical offset of carriages in the front drawing: 2 with a floor, 0.625
        /// without.
        /// </summary>
        public override float GetFloorHeight()
        {
            return this.Floor.Value ? 2f : 0.625f;
        }

        /// <summary>
        /// Limits are in inches: 288 (24 feet) for mechanical, 100.5 for manual, and 96 (8 feet)
        /// for any other value. ValidateLength checks only the maximum against the sum of Sections.
        /// </summary>
        public VRange GetValidCarriageRange(MechanismEnum mechanism)
        {
            switch (mechanism)
            {
                case MechanismEnum.Mechanical:
                    return new VRange(0.0f, Measure.Feet2Inches(24));
                case MechanismEnum.Manual:
                    return new VRange(0.0f, 100.5f);
                default:
                    return new VRange(0.0f, Measure.Feet2Inches(8));
            }
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.SetMaterial(this.GetSystemMaterial());
            this.ModularFloor.Render(drawer);
            this.RenderCarriages(drawer);
            base.Render(drawer);
        }

        /// <summary>
        /// Returns false when nothing is selected or the dialog is cancelled. The edits are saved
        /// only when the user confirms.
        /// </summary>
        public override bool ShowCarriageProperties()
        {
            List<Carriage> carriages = new List<Carriage>(ManagerRows.GetSelectedCarriages());
            if (carriages.Count == 0)
            {
                return false;
            }
            CarriageView view = new CarriageView(carriages);
            if (ConfirmationView.ShowWindow("carriage Properties", view, 400, 300))
            {
                view.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The view's changes are saved only on confirmation, which returns OK; any other outcome
        /// returns Cancel.
        /// </summary>
        public override DialogResult ShowProperties()
        {
            SmartSpaceView view = new SmartSpaceView(this);
            if (ConfirmationView.ShowWindow(Title, view, 800, 600))
            {
                view.Save();
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        public override bool ShowSectionProperties()
        {
            List<Section> sections = new List<Section>(ManagerRows.GetSelectedSections());
            if (sections.Count == 0)
            {
                return false;
            }
            SectionView view = new SectionView(sections);
            if (ConfirmationView.ShowWindow("Section Properties", view, 400, 300))
            {
                view.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// RemoveUnavailableFloor runs before the base checks, so they and the later checks see the
        /// corrected floor and ramp flags. Every check adds to the shared MessageManager instead of
        /// stopping early.
        /// </summary>
        public override void Validate()
        {
            this.RemoveUnavailableFloor();
            
            base.Validate();
            this.ValidateLength();
            this.ValidateCarriages();
            this.ValidateCarriagesRatio(Title);
            this.ValidateShafts();
            this.ValidateBulkRakSingleFace();
        }

        /// <summary>
        /// Only reports the problem; the carriages are changed by ConvertBulkRakToSingleFace, which
        /// AfterOpen calls.
        /// </summary>
        private void ValidateBulkRakSingleFace()
        {
            if (!this.IsBulkRak)
            {
                return;
            }

            if (this.GetAllCarriages().Any(carriage => carriage.IsDoubleFace))
            {
                MessageManager.Instance.AddError("SmartSpace Light-Duty Storage System: BulkRak shelving cannot be used on double-face carriages");
            }
        }

        /// <summary>
        /// The double-face carriages are collected into a list before any change is made, so the
        /// returned count covers exactly the carriages that were changed. Returns true only if at
        /// least one carriage was switched to single face.
        /// </summary>
        public bool ConvertBulkRakToSingleFace()
        {
            if (!this.IsBulkRak)
            {
                return false;
            }

            var doubleFaceCarriages = this.GetAllCarriages().Where(carriage => carriage.IsDoubleFace).ToList();
            
            foreach (Carriage carriage in doubleFaceCarriages)
            {
                carriage.IsDoubleFace = false;
            }

            return doubleFaceCarriages.Count > 0;
        }

        public void ShowBulkRakSingleFaceMessage()
        {
            // The localized text is prefixed with the system name, in the same bracketed form used
            // by RemoveUnavailableFloor.
            Utils.UI.MessageForm.ShowMessage("[System " + GetName() + "] " + Globalization.GetText("Message.SmartSpace.BulkRakSingleFace"));
        }

        /// <summary>
        /// A top shelf on "BoltedBULKRAK" shelving takes every accessory option from
        /// TopShelfOptions and then returns without calling the base. All other shelves use the
        /// base defaults.
        /// </summary>
        public override void SetDefaultShelfOption(Shelf shelf)
        {
            if (shelf.IsTop && this.Shelving.Value == "BoltedBULKRAK")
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

        #endregion

        #region Standard Rail

        /// <summary>
        /// The short variant is used whenever NeedsSmallHandle is true, including when there are no
        /// mobile carriages.
        /// </summary>
        public HandleEnum GetHandleEnum()
        {
            return NeedsSmallHandle() ? GetSmallHandleEnum(Handle.Value) : Handle.Value;
        }

        public override void DrawRail(Foundation.Canvas.IGraphics2D drawer)
        {
            this.DrawModularFloor(drawer);
        }

        public override string GetRailComment()
        {
            return "";
        }

        /// <summary>
        /// Rounds the zone width down, so 120.7 gives 120. Every rail and the modular floor use
        /// this length.
        /// </summary>
        public override float GetRailLength()
        {
            return MathService.Floor(Zone.Width);
        }

        /// <summary>
        /// Copies each rail into the shared rail type, narrowing position and length from double to
        /// float.
        /// </summary>
        public override GenericCollection<Tortatia.Products.Shared.Rail> GetRails()
        {
            GenericCollection<Tortatia.Products.Shared.Rail> rails = new GenericCollection<Tortatia.Products.Shared.Rail>();
            rails.AddRange(this.Rails.Select(rail => new Tortatia.Products.Shared.Rail
                {
                    Position = (float)rail.Position,
                    Length = (float)rail.Length,
                    HasAntiTip = rail.HasAntiTip
                }));
            return rails;
        }

        public override global::System.Drawing.PointF GetRailsRearPoint()
        {
            return new global::System.Drawing.PointF(0, 0);
        }

        public override void InitializeRails()
        {
        }

        public void AddRail(Rail rail)
        {
            this.Rails.Add(rail);
        }

        protected override void SetAllAntiTipRails(bool antiTip)
        {
            foreach (Rail rail in this.Rails)
            {
                rail.HasAntiTip = antiTip;
            }
        }

        /// <summary>
        /// Only the first and last rails get anti-tip; the others keep their current flag. With a
        /// single rail, that same rail is set twice.
        /// </summary>
        protected override void SetAntiTipsFrontRear()
        {
            Rail rail = this.Rails.FirstOrDefault();
            if (rail != null)
            {
                rail.HasAntiTip = true;
            }
            rail = this.Rails.LastOrDefault();
            if (rail != null)
            {
                rail.HasAntiTip = true;
            }
        }

        /// <summary>
        /// Gap behind the carriage: 6 for dual access, 2.375 otherwise.
        /// </summary>
        protected override float GetCarriageBackDistance()
        {
            return this.DualAccess.Value ? 6f : 2.375f;
        }

        protected override ItemComment GetLockingPin(Tortatia.Products.Shared.Handle handle)
        {
            return new ItemComment("", "", "");
        }

        /// <summary>
        /// An empty shelving key adds a note that is not printed, not an error.
        /// </summary>
        protected override void ValidateNoShelving()
        {
            if (this.Shelving.Value == "")
            {
                MessageManager.Instance.AddNoteNotPrintable(Globalization.GetText("Message.WarningPricing"));
            }
        }

        /// <summary>
        /// The width is taken from a newly created and configured front ending for this carriage.
        /// </summary>
        protected override void ConfigurePanelWidth(FrontRearPanel panel, Carriage carriage)
        {
            panel.Width = (float)this.CreateFrontEnding(carriage).PanelWidth;
        }

        /// <summary>
        /// The carriage is shifted left by the left bumper and up by the floor height.
        /// DrawFrontViewCarriageCarriage then shifts right by the same bumper, so the body lands at
        /// x 0 and the left bumper extends into negative x.
        /// </summary>
        protected override void DrawFrontCarriage(Foundation.Canvas.IGraphics2D drawer, Carriage carriage)
        {
            float carriageWidth = carriage.GetCarriageWidth();
            float bumperLeft = carriage.BumperLeft.Value;
            float bumperRight = carriage.BumperRight.Value;

            drawer.Save();
            drawer.Translate(-bumperLeft, this.GetFloorHeight());
            DrawFrontViewCarriageCarriage(drawer, bumperLeft, carriageWidth, bumperRight);
            drawer.Restore();
        }

        /// <summary>
        /// The base plan is first run against a FakeGraphics2D. The real output is then layered:
        /// floor first, then carriages, then the base plan drawn on top.
        /// </summary>
        protected override void DrawPlan(Foundation.Canvas.IGraphics2D drawer)
        {
            base.DrawPlan(new Foundation.Canvas.FakeGraphics2D());
            this.DrawModularFloor(drawer);
            this.DrawCarriages(drawer);
            base.DrawPlan(drawer);
        }

        /// <summary>
        /// Nothing is drawn without a mobile carriage. The handle offsets extend the dimension past
        /// the carriage ends, and the rear offset is negated because the rear ending is drawn
        /// rotated 180 degrees. The dimension runs vertically through the center of the first
        /// mobile carriage.
        /// </summary>
        protected override void DrawPlan_DimensionFullLength(Foundation.Canvas.IGraphics2D drawer, float x)
        {
            Carriage carriage = this.GetAllMobileCarriages().FirstOrDefault();
            if (carriage is null)
            {
                return;
            }
            FrontRearEnding front = this.CreateFrontEnding(carriage);
            FrontRearEnding rear = this.CreateRearEnding(carriage);
            float frontOffset = (float)(front.CurrentHandle.Location.Y - front.CurrentHandle.Zone.Height);
            float rearOffset = -(float)(rear.CurrentHandle.Location.Y - rear.CurrentHandle.Zone.Height);

            Foundation.Canvas.Dimension2D dimension = this.GetAnnotationManager().Annotations().DimFullLength;
            dimension.eDimension = Foundation.Canvas.Dimension2D.EnumDimension.Vertical;
            dimension.PtA.Create(carriage.Zone.X + carriage.Zone.Width / 2, carriage.Zone.Y - carriage.ExtraFront + frontOffset);
            dimension.PtB.Create(carriage.Zone.X + carriage.Zone.Width / 2, carriage.Zone.Y + carriage.Zone.Height + carriage.ExtraBack + rearOffset);
            dimension.PtText.Create(x - 30, carriage.Zone.Y + carriage.Zone.Height / 2);
            dimension.Draw(drawer);
        }

        protected override void DrawPlan_DimensionHandleLength(Foundation.Canvas.IGraphics2D drawer, float x)
        {
            // The left row may be missing, hence the null-conditional. Either missing carriage
            // skips the dimension.
            Carriage firstCarriage = ManagerRows.GetCarriageRowLeft()?.Carriages.First;
            Carriage mobileCarriage = this.GetAllMobileCarriages().FirstOrDefault();
            if (mobileCarriage is null)
            {
                return;
            }
            if (firstCarriage is null)
            {
                return;
            }
            FrontRearEnding front = this.CreateFrontEnding(mobileCarriage);
            float frontOffset = (float)(front.CurrentHandle.Location.Y - front.CurrentHandle.Zone.Height);

            Foundation.Canvas.Dimension2D dimension = this.Annotations().DimHandleLength;
            dimension.eDimension = Foundation.Canvas.Dimension2D.EnumDimension.Vertical;
            // The dimension starts at the front handle tip, measured from the first carriage of
            // the left row, and ends at that carriage's front edge.
            dimension.PtA.Create(mobileCarriage.Zone.X + mobileCarriage.Zone.Width / 2, firstCarriage.Zone.Y - firstCarriage.ExtraFront + frontOffset);
            dimension.PtB.Create(0, firstCarriage.Zone.Y);
            dimension.PtText.Create(x - 10, firstCarriage.Zone.Y - 10);
            dimension.IsActive = mobileCarriage.IsMobile;
            dimension.Draw(drawer);
        }

        /// <summary>
        /// The full-width dimension shows in the layout, plywood and rails views; the "Rail"
        /// dimension shows only in the plywood and rails views.
        /// </summary>
        protected override void ShowHideSubObjects()
        {
            base.ShowHideSubObjects();
            bool isLayout = RoomView.Current == RoomView.View.Layout;
            bool isRails = RoomView.Current == RoomView.View.Plywood || RoomView.Current == RoomView.View.Rails;
            this.AnnotationManager.Annotations().DimFullWidth.IsActive = isLayout || isRails;
            this.GetNamedDimension("Rail").IsVisible = isRails;
        }

        protected override void RenderCarriages(IDrawer3D drawer)
        {
            drawer.Save();
            // Total lift is 1.625 with a floor (1.25 + 0.375) and 1.125 without (0.75 + 0.375).
            drawer.Translate(0, 0, this.Floor.Value ? 1.25f : 0.75f);
            drawer.Translate(0, 0, 0.375);
            foreach (Row row in ManagerRows.Rows)
            {
                foreach (Carriage carriage in row.Carriages)
                {
                    drawer.Save();
                    drawer.Translate(carriage.Zone.X, carriage.Zone.Y, 0);
                    this.RenderCarriage(drawer, carriage);
                    drawer.Restore();
                }
            }
            drawer.Restore();
        }

        /// <summary>
        /// Long handles map to their short variant, short handles map to themselves, and any other
        /// value is returned unchanged.
        /// </summary>
        private static HandleEnum GetSmallHandleEnum(HandleEnum handle)
        {
            switch (handle)
            {
                case HandleEnum.SafeCrank:
                    return HandleEnum.ShortSafeCrank;
                case HandleEnum.ShortSafeCrank:
                    return HandleEnum.ShortSafeCrank;
                case HandleEnum.BlackProw:
                    return HandleEnum.ShortBlackProw;
                case HandleEnum.ShortBlackProw:
                    return HandleEnum.ShortBlackProw;
            }
            return handle;
        }

        #endregion

        #region Calculation

        /// <summary>
        /// Each carrier carriage adds its parts to the quote in this order. The longeron set comes
        /// from the system's rail gaps alone, so every carrier carriage adds the same longerons.
        /// </summary>
        private void CalculateCarriage(BOM quote, Carriage carriage)
        {
            this.CalculateCarriageAntitip(quote, carriage);
            this.CalculateCarriageTraverses(quote, carriage);
            this.CalculateCarriageLongerons(quote);
            this.CalculateCarriageShafts(quote, carriage);
            this.CalculateCarriagePlates(quote, carriage);
            this.CalculateCarriageBumpers(quote, carriage);
            this.CalculateFrontRear(quote, carriage);
            this.CalculateCarriageShelving(quote, carriage);
        }

        private void CalculateCarriageBumpers(BOM quote, Carriage carriage)
        {
            // The bumpers count always equals to the sections count + 1
            // because every side has a bumper even if empty (no shelving)
            int bumpersCount = carriage.Sections.Count + 1;

            // Both sides are priced with the same count, and a zero-size side adds nothing. For
            // example, 3 sections with 0.5 bumpers on both sides add 4 bumpers twice.
            CalculateCarriageBumper(quote, bumpersCount, carriage.BumperLeft.Value);
            CalculateCarriageBumper(quote, bumpersCount, carriage.BumperRight.Value);

        }

        private static void CalculateCarriageBumper(BOM quote, int count, float bumperSize)
        {
            if (bumperSize.Equals(0))
            {
                return;
            }

            // The size goes into the code through BOM.Format.
            quote.AddProduct(count, BOM.Format("MOCBUMPS.{0:8TH}", bumperSize), "", "", MaterialEnum.Normal);
        }

        /// <summary>
        /// Fixed carriages get no anti-tip. With a floor, one pack is added per rail regardless of
        /// HasAntiTip; without one, a pack is added only for rails flagged anti-tip. For example, 4
        /// rails with a floor add 4 packs per mobile carriage.
        /// </summary>
        private void CalculateCarriageAntitip(BOM quote, Carriage carriage)
        {
            if (carriage.IsFixe)
            {
                return;
            }
            if (this.Floor.Value)
            {
                CalculateCarriageAntitipFloor(quote);
            } else {
                CalculateCarriageAntitipZRail(quote);
            }
        }

        private void CalculateCarriageAntitipFloor(BOM quote)
        {
            foreach (Rail rail in Rails)
            {
                quote.AddProduct(1, "PACK.SSP.AT.02");
            }
        }

        private void CalculateCarriageAntitipZRail(BOM quote)
        {
            foreach (Rail rail in Rails)
            {
                if (rail.HasAntiTip)
                {
                    quote.AddProduct(1, "PACK.SSP.ATZ");
                }
            }
        }

        /// <summary>
        /// Yields one length per section, trimmed at the outer ends when SmallerFrontRearSections
        /// is set. A single section loses 1.25 in total. Otherwise the first and last each lose
        /// 0.625, so 36, 36, 36 becomes 35.375, 36, 35.375. These values must match the rail shift
        /// in ConfigureFloor.
        /// </summary>
        public IEnumerable<float> GetRailDistances()
        {
            if (Sections.Count == 1)
            {
                float one = Sections[0];
                if (SmallerFrontRearSections)
                {
                    one -= 1.25f;
                }
                yield return one;
                yield break;
            }

            float first = Sections[0];
            if (SmallerFrontRearSections)
            {
                first -= 0.625f;
            }
            yield return first;

            for (int i = 1; i < Sections.Count - 1; i++)
            {
                float middle = Sections[i];
                yield return middle;
            }

            float last = Sections[Sections.Count - 1];
            if (SmallerFrontRearSections)
            {
                last -= 0.625f;
            }
            yield return last;
        }

        /// <summary>
        /// Only "SmartShelf" uses the brace kit; every other key, listed or not, falls through to
        /// the kit without it.
        /// </summary>
        private LongeronKit GetLongeronKit()
        {
            switch (this.Shelving.Value)
            {
                case "SmartShelf":
                    return LongeronsWithMOCBrace;
                case "BoltedBULKRAK":
                case "4DWideSpan":
                case "4DWideSpanOld":
                    return LongeronsWithoutMOCBrace;
                default:
                    return LongeronsWithoutMOCBrace;
            }
        }

        /// <summary>
        /// One gap uses the Unique codes. Otherwise the first gap uses Starter, the inner gaps use
        /// Adder and the last uses Ender. For example, three gaps give Starter, Adder, Ender, which
        /// is six products, since each kit array holds two codes.
        /// </summary>
        private void CalculateCarriageLongerons(BOM quote)
        {
            var sections = GetRailDistances().ToList();
            LongeronKit kit = this.GetLongeronKit();

            if (sections.Count == 1)
            {
                AddLongerons(quote, kit.Unique, sections[0]);
                return;
            }

            AddLongerons(quote, kit.Starter, sections[0]);

            for (int i = 1; i < sections.Count - 1; i++)
            {
                AddLongerons(quote, kit.Adder, sections[i]);
            }

            AddLongerons(quote, kit.Ender, sections[sections.Count - 1]);
        }

        /// <summary>
        /// Adds one product per format string, with the gap length substituted by
        /// ProductAPI.Format.
        /// </summary>
        private static void AddLongerons(BOM quote, string[] formats, float length)
        {
            foreach (var format in formats)
            {
                quote.AddProduct(1, ProductsNET.ProductAPI.Format(format, length));
            }
        }

        /// <summary>
        /// The plates follow the shelving key: BulkRak and both 4D wide span values use frame plate
        /// kits, and everything else uses the default plate count.
        /// </summary>
        private void CalculateCarriagePlates(BOM quote, Carriage carriage)
        {
            switch (this.Shelving.Value)
            {
                case "BoltedBULKRAK":
                    CalculateCarriageFramePlates(quote, carriage, BulkRakFramePlates);
                    return;
                case "4DWideSpan":
                case "4DWideSpanOld":
                    CalculateCarriageFramePlates(quote, carriage, WideSpan4DFramePlates);
                    return;
                default:
                    this.CalculateCarriagePlatesDefault(quote, carriage);
                    return;
            }
        }

        private void CalculateCarriagePlatesDefault(BOM quote, Carriage carriage)
        {
            // Interior frame count: sections + 1 frames minus the two ends. For example, 3
            // sections give 2, so 4 interior plates are added, next to 2 plates for each ending
            // from CalculateFrontReadEndingPlates.
            int count = carriage.Sections.Count + 1 - 2;
            FrontRearEnding ending = this.CreateFrontEnding(carriage);
            FrontRearEnding ending1 = this.CreateFrontEnding(carriage);
            CalculateFrontReadEndingPlates(quote, ending);
            CalculateFrontReadEndingPlates(quote, ending1);
            quote.AddProduct(count * 2, "SSP.427.004");
        }

        /// <summary>
        /// sectionCount is really the frame count, sections + 1, and the two end frames take
        /// Starter and Ender. For example, 3 sections give 4 frames: Starter, 2 Adders and Ender,
        /// eight codes in all. One section gives only Starter and Ender.
        /// </summary>
        private static void CalculateCarriageFramePlates(BOM quote, Carriage carriage, FramePlateKit kit)
        {
            int sectionCount = carriage.Sections.Count + 1;

            AddFramePlates(quote, kit.Starter);

            for (int i = 1; i < sectionCount - 1; i++)
            {
                AddFramePlates(quote, kit.Adder);
            }
            
            AddFramePlates(quote, kit.Ender);
        }

        private static void AddFramePlates(BOM quote, string[] codes)
        {
            foreach (var code in codes)
            {
                quote.AddProduct(1, code);
            }
        }

        /// <summary>
        /// A mechanical ending in column mode takes the plate code that the interior frames also
        /// use; any other ending takes the other code. Either way two plates are added.
        /// </summary>
        private static void CalculateFrontReadEndingPlates(BOM quote, FrontRearEnding ending)
        {
            if (ending.IsMechanical && ending.ColumnMode)
            {
                quote.AddProduct(2, "SSP.427.004");
            }
            else
            {
                quote.AddProduct(2, "SSP.427.003");
            }
        }

        /// <summary>
        /// Only carrier carriages are priced; ValidateCarriages, by contrast, goes through every
        /// carriage of every row.
        /// </summary>
        private void CalculateCarriages(BOM quote)
        {
            foreach (Carriage carriage in ManagerRows.GetCarrierCarriages())
            {
                this.CalculateCarriage(quote, carriage);
            }
        }

        /// <summary>
        /// ShaftHelper supplies one code per shaft, and each is added once.
        /// </summary>
        private void CalculateCarriageShafts(BOM quote, Carriage carriage)
        {
            foreach (string code in ShaftHelper.GetCarriageShafts(this, carriage))
            {
                quote.AddProduct(1, code);
            }
        }

        private void CalculateCarriageShelving(BOM quote, Carriage carriage)
        {
            carriage.CalculateQuote(quote, true);
        }

        /// <summary>
        /// The helper is fed a snapshot of system and carriage values, including the rail count set
        /// by ConfigureRails, and adds its own lines to the quote.
        /// </summary>
        private void CalculateCarriageTraverses(BOM quote, Carriage carriage)
        {
            new TraverseHelper
            {
                Mechanism = this.Mechanism.Value,
                FloorLatchSafety = this.FloorLatchSafety.Value,
                RailsCount = this.Rails.Count,
                DualAccess = this.DualAccess.Value,
                FrontPanel = this.FrontPanel.Value,
                IsMobile = carriage.IsMobile,
                SectionsCount = carriage.Sections.Count,
                Width = carriage.GetCarriageWidth()
            }.Calculate(quote);
        }

        /// <summary>
        /// Both ends are collected in a temporary Quote, which is then appended to the BOM in one
        /// step.
        /// </summary>
        private void CalculateFrontRear(BOM quote, Carriage carriage)
        {
            Quote q = new Quote();
            this.CreateFrontEnding(carriage).Calculate(q);
            this.CreateRearEnding(carriage).Calculate(q);
            quote.Append(q);
        }

        /// <summary>
        /// The floor is priced into its own Quote and appended, and its ramps are priced after it.
        /// </summary>
        private void CalculateModularFloor(BOM quote)
        {
            Quote q = new Quote();
            this.ModularFloor.Calculate(q);
            quote.Append(q);
            this.CalculateRamps(quote);
        }

        /// <summary>
        /// Paint follows each ramp's own flag, and the ramp's length and ADA type size the amount.
        /// </summary>
        private void CalculateRampAntiSlipPaint(BOM quote, Ramp ramp)
        {
            if (!ramp.AntiSlipPaint)
            {
                return;
            }
            AntiSlipPaintCalculator.Calculate(quote, (float)ramp.Length, Ramp.HasAda(ramp.Type));
        }

        /// <summary>
        /// Tape follows the system-wide AntiSlipTape flag, not a per-ramp flag.
        /// </summary>
        private void CalculateRampAntiSlipTape(BOM quote, Ramp ramp)
        {
            if (!this.AntiSlipTape.Value)
            {
                return;
            }
            AntiSlipTapeCalculator.Calculate(quote, (float)ramp.Length, Ramp.HasAda(ramp.Type));
        }

        private void CalculateRamps(BOM quote)
        {
            foreach (Ramp ramp in this.ModularFloor.GetRamps())
            {
                this.CalculateRampAntiSlipPaint(quote, ramp);
                this.CalculateRampAntiSlipTape(quote, ramp);
            }
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Copies the settings into the floor and rebuilds its rail list from Rails. ConfigureRails
        /// must therefore have run first, as Configure ensures.
        /// </summary>
        private void ConfigureFloor()
        {
            this.ModularFloor.SeismicRail = this.SeismicRail.Value;
            this.ModularFloor.HasFloor = this.Floor.Value;
            this.ModularFloor.Width = this.GetRailLength();
            this.ModularFloor.FrontRamp = this.FrontRamp.Value;
            this.ModularFloor.FrontRampType = this.FrontRampType.Value;
            this.ModularFloor.FrontAntiSlipPaint = this.HasFrontAntiSlipPaint();
            this.ModularFloor.RearRamp = this.RearRamp.Value;
            this.ModularFloor.RearRampType = this.RearRampType.Value;
            this.ModularFloor.RearAntiSlipPaint = this.HasRearAntiSlipPaint();
            this.ModularFloor.HasShims = this.HasShims.Value;
            this.ModularFloor.Rails.Clear();
            foreach (Rail rail in this.Rails)
            {
                this.ModularFloor.AddRail(rail.Position, rail.Length, rail.HasAntiTip);
            }

            // Only the floor's copies move, not this.Rails. For example, with rails at 0 and 108,
            // the floor's outer rails sit at 0.625 and 107.375, matching the trimmed gaps from
            // GetRailDistances.
            if (this.SmallerFrontRearSections)
            {
                List<Rail> rails = this.ModularFloor.Rails;
                rails[0].Position += 0.625;
                rails[rails.Count - 1].Position -= 0.625;
            }

            this.ModularFloor.Configure();
        }

        /// <summary>
        /// Paint needs both the front flag and a ramp type that Ramp.IsPaintable accepts.
        /// </summary>
        public bool HasFrontAntiSlipPaint()
        {
            return this.FrontAntiSlipPaint.Value && Ramp.IsPaintable(this.FrontRampType.Value);
        }

        public bool HasRearAntiSlipPaint()
        {
            return this.RearAntiSlipPaint.Value && Ramp.IsPaintable(this.RearRampType.Value);
        }

        /// <summary>
        /// Rails sit at the running sum of Sections, and each spans the full rail length. For
        /// example, 36, 36, 36 gives positions 0, 36, 72 and 108. Anti-tip flags start false and
        /// are then set by InitializeAntiTips.
        /// </summary>
        private void ConfigureRails()
        {
            float railLength = this.GetRailLength();
            double distance = 0;
            this.Rails.Clear();
            this.Rails.Add(Rail.Create(distance, railLength, false));
            foreach (float section in this.Sections)
            {
                distance = distance + section;
                this.Rails.Add(Rail.Create(distance, railLength, false));
            }
            this.InitializeAntiTips();
        }

        public override void InitializeAntiTips()
        {
            this.InitializeAntiTipsFull();
        }

        /// <summary>
        /// A new ending is built and configured on every call, so nothing set on it by a caller
        /// carries over to the next call.
        /// </summary>
        private FrontRearEnding CreateFrontEnding(Carriage carriage)
        {
            FrontRearEnding ending = new FrontRearEnding
                {
                    System = this,
                    Carriage = carriage,
                    IsFront = true,
                    HasCardHolders = this.CardHolders.Value,
                    HasWoodPanel = this.FrontWoodPanel.Value,
                    Color = this.PanelColor.Value
                };
            ending.Configure();
            return ending;
        }

        /// <summary>
        /// Same as the front ending, but with IsFront false and the rear wood panel flag.
        /// </summary>
        private FrontRearEnding CreateRearEnding(Carriage carriage)
        {
            FrontRearEnding ending = new FrontRearEnding
                {
                    System = this,
                    Carriage = carriage,
                    IsFront = false,
                    HasCardHolders = this.CardHolders.Value,
                    HasWoodPanel = this.RearWoodPanel.Value,
                    Color = this.PanelColor.Value
                };
            ending.Configure();
            return ending;
        }

        #endregion

        #region Drawing

        /// <summary>
        /// The front ending is drawn from the carriage's x plus its left bumper. For the rear, the
        /// origin moves to the far corner and rotates 180 degrees, so the same ending code draws
        /// mirrored at the back. The nested Save and Restore calls undo both moves.
        /// </summary>
        private void DrawCarriage(Foundation.Canvas.IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();
            drawer.Translate(carriage.Zone.X + carriage.BumperLeft.Value, 0);
            this.CreateFrontEnding(carriage).Draw(new ExtensionDrawer(drawer, this));
            drawer.Save();
            drawer.Translate(carriage.GetCarriageWidth(), carriage.Height);
            drawer.Rotate(180);
            this.CreateRearEnding(carriage).Draw(new ExtensionDrawer(drawer, this));
            drawer.Restore();
            drawer.Restore();
        }

        private void DrawCarriages(Foundation.Canvas.IGraphics2D drawer)
        {
            foreach (Carriage carriage in ManagerRows.GetCarrierCarriages())
            {
                this.DrawCarriage(drawer, carriage);
            }
        }

        /// <summary>
        /// Only the first section's shelving is drawn. Because DrawFrontViewCarriageCarriage shifts
        /// by the left bumper inside this Save, the shelving and front ending are placed from the
        /// body's left edge, and the ending sits 0.625 higher.
        /// </summary>
        private void DrawFrontView(Foundation.Canvas.IGraphics2D drawer, Carriage carriage)
        {
            float carriageWidth = carriage.GetCarriageWidth();
            float bumperLeft = carriage.BumperLeft.Value;
            float bumperRight = carriage.BumperRight.Value;
            Section shelving = carriage.Sections.First;

            drawer.Save();
            DrawFrontViewCarriageCarriage(drawer, bumperLeft, carriageWidth, bumperRight);
            DrawFrontViewShelving(drawer, shelving);
            drawer.Translate(0, 0.625f);
            this.CreateFrontEnding(carriage).DrawFront(new ExtensionDrawer(drawer, this));
            drawer.Restore();
        }

        private static void DrawFrontViewCarriageBase(Foundation.Canvas.IGraphics2D drawer, float carriageWidth, float carriageHeight)
        {
            drawer.DrawRectangle(0, 0, carriageWidth, carriageHeight, global::System.Drawing.Color.Black, global::System.Drawing.Color.White);
        }

        private static void DrawFrontViewCarriageBumpers(Foundation.Canvas.IGraphics2D drawer, float carriageWidth, float bumperLeft, float bumperRight)
        {
            drawer.Save();
            // Bumpers are 0.5 high and start 1.25 up. The left one extends into negative x, and
            // the right one starts at the carriage width.
            drawer.Translate(0, 1.25f);
            drawer.DrawRectangle(-bumperLeft, 0, bumperLeft, 0.5f, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
            drawer.DrawRectangle(carriageWidth, 0, bumperRight, 0.5f, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
            drawer.Restore();
        }

        /// <summary>
        /// The bumper shift is not wrapped in Save/Restore, so the caller's transform stays shifted
        /// after the call. Both callers enclose it in their own Save/Restore.
        /// </summary>
        private static void DrawFrontViewCarriageCarriage(Foundation.Canvas.IGraphics2D drawer, float bumperLeft, float carriageWidth, float bumperRight)
        {
            drawer.Translate(bumperLeft, 0);
            DrawFrontViewCarriageWheels(drawer, carriageWidth);
            DrawFrontViewCarriageBase(drawer, carriageWidth, 3);
            DrawFrontViewCarriageBumpers(drawer, carriageWidth, bumperLeft, bumperRight);
        }

        /// <summary>
        /// The wheel centers sit 3 in from each end of the body, and the wheels are drawn 0.625
        /// lower.
        /// </summary>
        private static void DrawFrontViewCarriageWheels(Foundation.Canvas.IGraphics2D drawer, float carriageWidth)
        {
            drawer.Save();
            drawer.Translate(0, -0.625f);
            drawer.DrawCircle(3, 1.5f, 1.5f, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
            drawer.DrawCircle(carriageWidth - 3, 1.5f, 1.5f, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
            drawer.Restore();
        }

        private static void DrawFrontViewShelving(Foundation.Canvas.IGraphics2D drawer, Section section)
        {
            drawer.Save();
            // Shelving starts at y 3, the top of the 3-high base.
            drawer.Translate(0, 3);
            Section.GetShelving(section).DrawFront(drawer, new SectionElevationContext(section));
            drawer.Restore();
        }

        /// <summary>
        /// In the plywood view the drawer switches to the "Plywood" view. The floor is centered
        /// within the system width.
        /// </summary>
        private void DrawModularFloor(Foundation.Canvas.IGraphics2D drawer)
        {
            ExtensionDrawer elevation = new ExtensionDrawer(drawer, this);
            if (RoomView.Current == RoomView.View.Plywood)
            {
                elevation.SetView("Plywood");
            }
        
            elevation.Save();
            elevation.Translate((this.Width - this.ModularFloor.Width) / 2, 0);
            this.ModularFloor.Draw(elevation);
            elevation.Restore();
        }

        /// <summary>
        /// The carriage is a 3-high box offset by the left bumper. The front ending renders at the
        /// box origin, then SetOrigin moves to the far corner turned 180 degrees for the rear
        /// ending. Closure panels follow, and shelving goes on top at the carriage's height.
        /// </summary>
        private void RenderCarriage(IDrawer3D drawer, Carriage carriage)
        {
            float carriageWidth = carriage.GetCarriageWidth();
            float carriageHeight = carriage.Zone.Height;

            drawer.Save();
            drawer.Translate(carriage.BumperLeft.Value, 0, 0);
            drawer.DrawCube(0, 0, 0, carriageWidth, carriageHeight, 3);
            drawer.Save();
            this.CreateFrontEnding(carriage)?.Render(drawer);
            drawer.SetOrigin(carriageWidth, carriageHeight, 0, 0, 0, 180);
            this.CreateRearEnding(carriage)?.Render(drawer);
            drawer.Restore();
            this.RenderClosurePanel4DWideSpan(drawer, carriage);
            drawer.Save();
            drawer.Translate(0, 0, carriage.CarriageHeight());
            carriage.RenderShelving(drawer);
            drawer.Restore();
            drawer.Restore();
        }

        /// <summary>
        /// Applies only to the exact "4DWideSpan" key. Each panel is a zero-thickness slab placed 1
        /// in from the edge, starting at height 3 and rising by the last section's shelving height.
        /// AllFrames and None draw nothing here.
        /// </summary>
        private void RenderClosurePanel4DWideSpan(IDrawer3D drawer, Carriage carriage)
        {
            if (Shelving.Value != "4DWideSpan")
            {
                return;
            }
            drawer.Save();
            drawer.SetMaterial(this.GetCarriageMaterial());
            switch (ClosurePanel.Value)
            {
                case ClosurePanelEnum.RearFrameOnly:
                    drawer.DrawCube(0, carriage.Zone.Height - 1, 3, carriage.GetCarriageWidth(), 0, carriage.Sections.Last.ShelvingHeight.Value);
                    break;
                case ClosurePanelEnum.FrontAndRearFrames:
                    drawer.DrawCube(0, 1, 3, carriage.GetCarriageWidth(), 0, carriage.Sections.Last.ShelvingHeight.Value);
                    drawer.DrawCube(0, carriage.Zone.Height - 1, 3, carriage.GetCarriageWidth(), 0, carriage.Sections.Last.ShelvingHeight.Value);
                    break;
                default: break;
            }

            drawer.Restore();
        }

        #endregion

        #region Version Upgrade

        /// <summary>
        /// Copies up to SectionsCount values from SectionLengths and skips indexes that have no
        /// entry. For example, a count of 4 with 3 lengths yields 3 sections.
        /// </summary>
        private void UpgradeToVersion1()
        {
            this.Sections.Clear();
            for (int i = 0; i < this.SectionsCount.Value; i++)
            {
                if (this.SectionLengths.Count > i)
                {
                    this.Sections.Add(this.SectionLengths[i].Value);
                }
            }
            this.Version = 1;
        }

        /// <summary>
        /// The rear panel is set only for dual-access systems; the front panel copies the old flag
        /// directly.
        /// </summary>
        private void UpgradeToVersion2()
        {
            this.FrontPanel.Value = this.HasPanels.Value;
            this.RearPanel.Value = this.DualAccess.Value && this.HasPanels.Value;
            this.Version = 2;
        }

        private void UpgradeToVersion3()
        {
            this.FrontAntiSlipPaint.Value = this.AntiSlipPaint.Value;
            this.RearAntiSlipPaint.Value = this.AntiSlipPaint.Value;
            this.Version = 3;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Width and end checks come first, then the carriage's own section and front-panel checks,
        /// all adding to the shared messages.
        /// </summary>
        private void ValidateCarriage(Carriage carriage)
        {
            this.ValidateCarriageWidth(carriage);
            this.ValidateFrontRear(carriage);
            carriage.Validate4DWideSpan();
            carriage.ValidateSections();
            carriage.FrontPanel.UpFrontSection.Validate();
        }

        private void ValidateCarriages()
        {
            foreach (Row row in this.Rows)
            {
                foreach (Carriage carriage in row.Carriages)
                {
                    this.ValidateCarriage(carriage);
                }
            }
        }

        /// <summary>
        /// The checks are independent, so one carriage can raise several messages. For example, a
        /// 10-wide mobile carriage with a front panel fails both the 12-inch rules. A 14-wide
        /// manual mobile carriage without a front panel gets the 18-inch error plus the anti-drift
        /// warning.
        /// </summary>
        private void ValidateCarriageWidth(Carriage carriage)
        {
            float carriageWidth = carriage.GetCarriageWidth();

            if (carriage.IsMobile && this.FrontPanel.Value && (carriageWidth < 12))
            {
                MessageManager.Instance.AddError("SmartSpace Light-Duty Storage System: cannot have mobile carriages less than 12\" wide");
            }
            if (carriage.IsMobile && !this.FrontPanel.Value && (carriageWidth < 18))
            {
                MessageManager.Instance.AddError("SmartSpace Light-Duty Storage System: cannot have mobile carriages less than 18\" wide");
            }
            if (carriageWidth < 12)
            {
                MessageManager.Instance.AddError("SmartSpace Light-Duty Storage System: cannot have carriages less than 12\" wide");
            }
            if (carriageWidth > 48)
            {
                MessageManager.Instance.AddError("SmartSpace Light-Duty Storage System: cannot have carriages more than 48\" wide");
            }
            if (this.Mechanism.Value == MechanismEnum.Manual && carriage.IsMobile && (carriageWidth < 15))
            {
                MessageManager.Instance.AddWarning("SmartSpace Light-Duty Storage System: Anti-drift cannot be installed on carriages less than 15\" wide");
            }
        }

        private void ValidateFrontRear(Carriage carriage)
        {
            Validation val = new Validation();
            this.CreateFrontEnding(carriage).Validate(val);
            this.CreateRearEnding(carriage).Validate(val);
        }

        /// <summary>
        /// For example, a manual system with 36, 36, 36 totals 108, which exceeds 100.5 and raises
        /// the error. A total equal to the maximum passes.
        /// </summary>
        private void ValidateLength()
        {
            float length = this.Sections.Sum();
            VRange validRange = this.GetValidCarriageRange(this.Mechanism.Value);
            if (length > validRange.Maximum)
            {
                MessageManager.Instance.AddError("SmartSpace Light-Duty Storage System: cannot be longer than " + Foundation.UnitSystem.Measure.FormatBig(validRange.Maximum));
            }
        }

        /// <summary>
        /// Stops at the first NaN, so at most one error is added however many shafts fail.
        /// </summary>
        private void ValidateShafts()
        {
            foreach (float shaft in ShaftHelper.GetShaftLengths(this))
            {
                if (float.IsNaN(shaft))
                {
                    MessageManager.Instance.AddError("SmartSpace Light-Duty Storage System: unable to calculate all shafts lengths");
                    break;
                }
            }
        }

        #endregion

        #region Validation Complex

        /// <summary>
        /// Ramps are cleared along with the floor, and the user sees an important message naming
        /// the system.
        /// </summary>
        private void RemoveUnavailableFloor()
        {
            if (this.Floor.Value && !CanHaveFloor(this.Shelving.Value))
            {
                this.Floor.Value = false;
                this.FrontRamp.Value = false;
                this.RearRamp.Value = false;
                MessageManager.Instance.AddImportant("[System " + GetName() + "] " + Globalization.GetText("Message.SmartSpace.FloorRemoved"));
            }
        }

        /// <summary>
        /// With no mobile carriages, DefaultIfEmpty supplies 0 as the minimum width, which is 18 or
        /// less, so the short handle is chosen.
        /// </summary>
        private bool NeedsSmallHandle()
        {
            return GetAllMobileCarriages().Select(x => x.GetCarriageWidth()).DefaultIfEmpty().Min() <= 18;
        }

        /// <summary>
        /// A lock is allowed only on a mechanical, mobile carriage that has a front or rear panel,
        /// no wood panel and no floor; failing any one of these refuses it.
        /// </summary>
        public bool CanHaveLockType(bool isMobile)
        {
            if (!this.IsMechanical)
            {
                return false;
            }
            if (this.HasWoodPanel)
            {
                return false;
            }
            if (!this.FrontPanel.Value && !this.RearPanel.Value)
            {
                return false;
            }
            if (!isMobile)
            {
                return false;
            }
            if (this.Floor.Value)
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Wheel distance is the carriage width minus 4.5, so 36 gives 31.5.
        /// </summary>
        protected override float GetWheelDistance(float carriageWidth)
        {
            return carriageWidth - 4.5f;
        }

        /// <summary>
        /// Holds code arrays for a lone gap, the first gap, inner gaps and the last gap, set once
        /// in the constructor.
        /// </summary>
        private sealed class LongeronKit
        {
            public LongeronKit(string[] unique, string[] starter, string[] adder, string[] ender)
            {
                Unique = unique;
                Starter = starter;
                Adder = adder;
                Ender = ender;
            }
            public string[] Unique { get; }
            public string[] Starter { get; }
            public string[] Adder { get; }
            public string[] Ender { get; }
        }

        /// <summary>
        /// Holds code arrays for the first frame, inner frames and the last frame, set once in the
        /// constructor.
        /// </summary>
        private sealed class FramePlateKit
        {
            public FramePlateKit(string[] starter, string[] adder, string[] ender)
            {
                Starter = starter;
                Adder = adder;
                Ender = ender;
            }
            public string[] Starter { get; }
            public string[] Adder { get; }
            public string[] Ender { get; }
        }
    }
}
