/*
 * Models an abstract mobile-shelving system on top of GenericSystem. It generates rail positions,
 * checks the configuration and posts user messages, draws plan views and 3D scenes, and builds a
 * bill of materials. The public flags (rail type, stainless, grout, covers, skirt count, brake)
 * are set from outside and read by both pricing and validation. The Rails collection is rebuilt by
 * InitializeRails and then read by drawing, rendering, grout, floor and rail pricing.
 * GetRailLength is the shared length for rails, floors, covers and ramps. Calculate runs the base
 * parts under the carriage color, then shelving and extras under the shelving color. Subclasses
 * supply CalculateExtra and the carriage calculator.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.LoadComputation;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.MoMoney.Products.Telletra;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products.Shared;
using Tortatia.Products.Target;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utils.Core;
using Utils.RegistryOptions;
using CardHolderCalculator = Tortatia.Products.Shared.CardHolderCalculator;
using Utility = Tortatia.Utilities.Utility;
using Carriage = Tortatia.Products.Shared.Carriage;

namespace Tortatia.MoSystems.Telletra
{
    /// <summary>
    /// Subclasses add the variant-specific pricing and carriage calculator. Everything else here
    /// (rails, floors, ramps, flush stops, grout, skirts, validation) is shared by all variants.
    /// </summary>
    public abstract class TelletraSystem : GenericSystem, ILoadComputation
    {
        /// <summary>
        /// Added to each end of the rail that has a mobile end carriage. An end without one takes
        /// 0.5 off instead. Width 120 with both ends mobile gives 120 + 1.5 + 1.5 = 123.
        /// </summary>
        private const float ExtraRailForFlushStop = 1.5f;

        /// <summary>
        /// When false, CalculateRails and CalculateGrout add nothing, and ValidateRailsGenerated
        /// stays silent even if Rails is empty.
        /// </summary>
        public bool HasRails = true;

        /// <summary>
        /// Switches rail pricing to CalculateRailBbo and skips grout. ValidateRailBbo then checks
        /// seismic zone, anti-tips and PowerTrack. Configure copies this value to every rail
        /// present at that moment.
        /// </summary>
        public bool LowProfileRail;

        /// <summary>
        /// Adds "INOX" to standard rail codes and picks the "MOC.RAILINOX" prefix for low-profile
        /// rails. A GreenRak system without it gets a warning.
        /// </summary>
        public bool StainlessRail;

        /// <summary>
        /// System-level brake flag. It limits bumper choices through
        /// MechanicalSafetyBrakeFilterBumpers and is an error on GreenRak. The per-carriage brake
        /// option checked in validation and pricing is a separate value.
        /// </summary>
        public bool MechanicalSafetyBrake;

        /// <summary>
        /// Returned by NewCarriage. It selects new-carriage rail generation, panel depths and back
        /// distance, and it suppresses brake pricing. Configure sets it to true.
        /// </summary>
        public bool NewTelletraCarriage;

        /// <summary>
        /// When true, CalculateGrout adds no grout bags.
        /// </summary>
        public bool NoGrout;

        /// <summary>
        /// Adds "H" to the standard rail product code.
        /// </summary>
        public bool NoRailsHardware;

        /// <summary>
        /// When true, CalculateRailsCover adds cover products for every rail section length.
        /// </summary>
        public bool RailsCover;

        /// <summary>
        /// Adds "F" to the standard rail product code.
        /// </summary>
        public bool RailsTypeF;

        /// <summary>
        /// Quantity added for each skirt section. Zero or a negative value adds no skirt at all.
        /// </summary>
        public int SkirtCount;

        public bool FrontCarriageCover;

        public bool RearCarriageCover;

        /// <summary>
        /// Recomputed by AfterOpen from the stored shelving option. When true,
        /// GetAvailableShelvings offers GreenRak as the only choice.
        /// </summary>
        public bool IsGreenRak;

        /// <summary>
        /// Makes the rails-without-floor warning pop up once. Later validations post it without a
        /// popup until a floor exists, which resets the flag.
        /// </summary>
        public bool ShownWarningRailsWithoutFloor;

        /// <summary>
        /// Same once-only popup rule as above, for the case where rails are expected but none were
        /// generated.
        /// </summary>
        public bool ShownWarningRailsNotGenerated;

        /// <summary>
        /// Called at the end of Calculate, while the shelving color is the default color.
        /// </summary>
        protected abstract void CalculateExtra(BOM quote);

        /// <summary>
        /// Its Calculate runs right after the base parts, while the carriage color is the default
        /// color.
        /// </summary>
        protected abstract TelletraCarriagesCalculator GetTelletraCarriagesCalculator();

        /// <summary>
        /// Hooks the bumper and shelving lists to the static providers below and sets three option
        /// defaults in the registry-backed Options.
        /// </summary>
        public TelletraSystem()
        {
            AvailableBumpers = GetAvailableBumpers;
            AvailableShelvings = GetAvailableShelvings;
            RegistryOptionsCommand.SetValue(Options, "FixableOnFloor", true);
            RegistryOptionsCommand.SetValue(Options, "CarriageDraggable", true);
            RegistryOptionsCommand.SetValue(Options, "HasNoShelvingOption", true);
        }

        /// <summary>
        /// Takes the base list of bumpers and passes it through the brake filter.
        /// </summary>
        private static List<float> GetAvailableBumpers(BaseSystem system)
        {
            return MechanicalSafetyBrakeFilterBumpers(system, system.GetAvailableBumpers());
        }

        /// <summary>
        /// A null or non-Telletra system gets the default list, because the null-conditional
        /// comparison is false.
        /// </summary>
        public static GenericCollection<string> GetAvailableShelvings(BaseSystem system)
        {
            var telletraSystem = system as TelletraSystem;
            if (telletraSystem?.IsGreenRak == true)
            {
                return GetAvailableShelvingsGreenRak();
            }

            return GetAvailableShelvingsDefault();
        }

        private static GenericCollection<string> GetAvailableShelvingsGreenRak()
        {
            var collection = new GenericCollection<string>();
            collection.Add("GreenRak");
            return collection;
        }

        /// <summary>
        /// Order of the result: SmartShelf, Hybria, Galrotor (left out under the NO_GALROTOR
        /// feature), 4DWideSpan, then 4DWideSpanOld (only when IsTortatia is true).
        /// </summary>
        private static GenericCollection<string> GetAvailableShelvingsDefault()
        {
            var collection = new GenericCollection<string> { "SmartShelf", "Hybria" };
            if (!Tortatia.MoClient.MoClientAccess.HasFeature("NO_GALROTOR"))
            {
                collection.Add("Galrotor");
            }

            collection.Add("4DWideSpan");
            if (Tortatia.MoClient.MoClientAccess.IsTortatia())
            {
                collection.Add("4DWideSpanOld");
            }

            return collection;
        }

        /// <summary>
        /// The base configuration runs first. After it, the new carriage is forced on and the
        /// low-profile setting is pushed to each existing rail.
        /// </summary>
        public override void Configure()
        {
            base.Configure();
            NewTelletraCarriage = true;
            foreach (var rail in Rails)
            {
                rail.IsLowProfile = LowProfileRail;
            }
        }

        /// <summary>
        /// Section doors are allowed only when the general bumper value is at least 1.25.
        /// </summary>
        public override bool CanCustomizeSectionDoors()
        {
            return GeneralOption.Bumper.Value >= 1.25f;
        }

        /// <summary>
        /// Maps the boolean result of the customize dialog onto OK or Cancel.
        /// </summary>
        public override DialogResult Customize()
        {
            if (!TelletraCustomize.Customize(this))
            {
                return DialogResult.Cancel;
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// Without a floor, a fixed height of 0.625 is used. That height still raises the 3D scene
        /// in RenderBase and sets the ramp angles.
        /// </summary>
        public override float GetFloorHeight()
        {
            if (HasFloor())
            {
                return base.GetFloorHeight();
            }
            return 0.625f;
        }

        /// <summary>
        /// Only shelvings accepted by HasBaseShelfDepth (Galrotor) get the extra depth. Example:
        /// shelfDepth 12 with a default of 15 gives 15.1875. shelfDepth 16 with the same default
        /// gives 16.1875.
        /// </summary>
        public override float GetBaseShelfDepth(AbstractShelving shelving, float shelfDepth)
        {
            if (!HasBaseShelfDepth(shelving))
            {
                return base.GetBaseShelfDepth(shelving, shelfDepth);
            }
            if (MathService.Equals(DefaultOption.BaseShelfDepth.Value, 0f))
            {
                return base.GetBaseShelfDepth(shelving, shelfDepth) + 0.1875f;
            }
            // The Galrotor base shelf is at least the default base depth, plus 0.1875. A default
            // of 0 falls back to the base calculation, plus the same 0.1875.
            return Math.Max(shelfDepth, DefaultOption.BaseShelfDepth.Value) + 0.1875f;
        }

        /// <summary>
        /// Gets the minimal width for carriage.
        /// </summary>
        /// <param name="carriage">The carriage.</param>
        public override float GetMinimumCarriageWidth(Carriage carriage)
        {
            var shelving = carriage.Shelving();
            // A single-face mobile carriage may be as narrow as 15. A double-face Galrotor with
            // electrical options needs 18. Both operands of & are evaluated.
            if (carriage.IsMobile & !carriage.IsDoubleFace)
            {
                return 15f;
            }
            if (carriage.IsMobile && carriage.IsDoubleFace && shelving.GetName() == "Galrotor" &&
                ElectricalOptionsCommand.HasElectricalOptions(carriage.System))
            {
                return 18f;
            }
            return base.GetMinimumCarriageWidth(carriage);
        }

        /// <summary>
        /// The as-cast makes any non-Telletra or null system return false.
        /// </summary>
        public static bool HasMechanicalSafetyBrake(BaseSystem system)
        {
            var telletraSystem = system as TelletraSystem;
            return telletraSystem != null && telletraSystem.MechanicalSafetyBrake;
        }

        /// <summary>
        /// The brake is offered only on a Telletra with no electrical options whose shelving is not
        /// GreenRak. The type check comes first, so Shelving is never called on other systems.
        /// </summary>
        public static bool HasMechanicalSafetyBrakeOption(BaseSystem system)
        {
            if (!(system is TelletraSystem))
            {
                return false;
            }
            if (ElectricalOptionsCommand.HasElectricalOptions(system))
            {
                return false;
            }
            return system.Shelving().GetName() != "GreenRak";
        }

        public override bool HasNoShelvingOption()
        {
            return true;
        }

        public static void InitializeModule()
        {
        }

        public static bool IsTelletra(BaseSystem system)
        {
            return system is TelletraSystem;
        }

        /// <summary>
        /// With a system brake, the list goes through FilterMin with a 1.25 limit. Without one, the
        /// list is returned as given.
        /// </summary>
        public static List<float> MechanicalSafetyBrakeFilterBumpers(BaseSystem system, List<float> bumpers)
        {
            if (HasMechanicalSafetyBrake(system))
            {
                bumpers = Utils.Core.Utility.FilterMin(bumpers, 1.25f);
            }
            return bumpers;
        }

        public override bool NewCarriage()
        {
            return NewTelletraCarriage;
        }

        /// <summary>
        /// RenderBase leaves the drawer translated by the floor height. The extra 0.375 adds to
        /// that, so base.Render draws the carriages on top of both.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            RenderBase(drawer);
            drawer.Translate(0.0, 0.0, 0.375);
            base.Render(drawer);
        }

        public void SetColumn(bool value)
        {
            Column.Value = value;
        }

        public override bool ShowCarriageProperties()
        {
            return CarriageForm.Show(this);
        }

        public override DialogResult ShowProperties()
        {
            return CoreSystemForm.Show(new TelletraGenericControl(this));
        }

        public override bool ShowSectionProperties()
        {
            return SectionForm.Show(this);
        }

        /// <summary>
        /// Validation messages appear in this order. ValidateCarriagesRatio gets the system name
        /// prefix as its message label.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
            ValidateWithNoShelving();
            ValidateShelving();
            ValidateCarriage20();
            ValidateCarriageGalrotor();
            ValidateMechanicalSafetyBrake();
            ValidateRailBbo();
            ValidateGreenRak();
            ValidateCarriageWidth();
            ValidateCarriagesRatio("[System " + GetName() + "]");
            ValidateTarget();
            ValidateRailsWithoutFloor();
            ValidateRailsGenerated();
            ValidateLockPinColumn();
        }

        /// <summary>
        /// Reports at most one error. The loop returns at the first mobile carriage that has a lock
        /// key while Columns is on.
        /// </summary>
        private void ValidateLockPinColumn()
        {
            if (Column.Value)
            {
                foreach (var mobileCarriage in GetAllMobileCarriages())
                {
                    if (mobileCarriage.HasLockKey)
                    {
                        MessageManager.Instance.AddError("[System " + GetName() + "] Cannot use Lock Key on a mobile carriage while using Columns instead of Panels.");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Rails are expected when they are not custom, HasRails is true and the collection is
        /// empty. Otherwise the flag is cleared, so a later loss of rails pops up again.
        /// </summary>
        private void ValidateRailsGenerated()
        {
            if (CustomRails || !HasRails || Rails.Count > 0)
            {
                ShownWarningRailsNotGenerated = false;
                return;
            }

            string message = "[System " + GetName() + "] " + Globalization.GetText("Message.Warning.Telletra.RailsNotGenerated");
            if (ShownWarningRailsNotGenerated)
            {
                MessageManager.Instance.AddImportantWithoutPopup(message);
            }
            else
            {
                MessageManager.Instance.AddImportant(message);
                ShownWarningRailsNotGenerated = true;
            }
        }

        /// <summary>
        /// Depends only on HasFloor, so every system without a floor gets this message, whatever
        /// its rail count. Unlike the other messages it has no system-name prefix.
        /// </summary>
        private void ValidateRailsWithoutFloor()
        {
            if (HasFloor())
            {
                ShownWarningRailsWithoutFloor = false;
                return;
            }

            var message = Globalization.GetText("Message.Warning.Telletra.RailsWithoutFloor");
            if (ShownWarningRailsWithoutFloor)
            {
                MessageManager.Instance.AddImportantWithoutPopup(message);
            }
            else
            {
                MessageManager.Instance.AddImportant(message);
                ShownWarningRailsWithoutFloor = true;
            }
        }

        /// <summary>
        /// Has a matching effect in GetMinimalProductType, which returns 3 whenever this warning
        /// applies.
        /// </summary>
        private void ValidateWithNoShelving()
        {
            if (!HasNoShelving())
            {
                return;
            }
            var message = "[System " + GetName() + "]" + " This Telletra has no shelving, custom carriages may be needed. For this reason, this project is minimally `Type 3`";
            MessageManager.Instance.AddWarning(message);
        }

        /// <summary>
        /// Initialize and the key-count setup run before any product is added. The carriage color
        /// covers the base, carriage calculator and brake lines. The shelving color covers
        /// shelving, extras, card holders and keys. Each push is paired with a pop.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            Initialize();
            InitializeDifferentKeysCount();
            quote.SetSystemName(GetName());
            quote.PushDefaultColor(GetCarriageColor());
            CalculateBase(quote);
            GetTelletraCarriagesCalculator().Calculate(quote);
            CalculateMechanicalSafetyBrake(quote);
            quote.PopDefaultColor();
            quote.PushDefaultColor(GetShelvingColor());
            CalculateShelving(quote, true);
            CalculateExtra(quote);
            CardHolderCalculator.Calculate(quote, this);
            CalculateDifferentKeys(quote);
            quote.PopDefaultColor();
        }

        /// <summary>
        /// A null on either side does nothing. Only these six flags are copied; LowProfileRail,
        /// StainlessRail, SkirtCount and the others keep the destination's values.
        /// </summary>
        public static void CopyConfig(TelletraSystem destination, TelletraSystem source)
        {
            if (destination == null)
            {
                return;
            }
            if (source == null)
            {
                return;
            }
            destination.MechanicalSafetyBrake = source.MechanicalSafetyBrake;
            destination.NewTelletraCarriage = source.NewTelletraCarriage;
            destination.NoGrout = source.NoGrout;
            destination.NoRailsHardware = source.NoRailsHardware;
            destination.RailsCover = source.RailsCover;
            destination.RailsTypeF = source.RailsTypeF;
        }

        /// <summary>
        /// Restores IsGreenRak after loading, because the shelving list depends on it before any
        /// other configuration step runs.
        /// </summary>
        public override void AfterOpen()
        {
            IsGreenRak = GeneralOption.Shelving == "GreenRak";
        }

        /// <summary>
        /// Generate rails
        /// </summary>
        public override void InitializeRails()
        {
            // Custom rails are never regenerated. Otherwise the new-carriage path builds positions
            // itself, and the old path uses the base generator.
            if (CustomRails)
            {
                return;
            }

            if (NewCarriage())
            {
                InitializeNewCarriageRails();
            }
            else
            {
                base.InitializeRails();
            }
        }

        /// <summary>
        /// Every rail is considered for anti-tips through the full initializer.
        /// </summary>
        public override void InitializeAntiTips()
        {
            InitializeAntiTipsFull();
        }

        /// <summary>
        /// The plan label gets "/AT" on the sub-rail line when any anti-tips exist. The text goes
        /// through document translation.
        /// </summary>
        public override string GetRailComment()
        {
            return Globalization.GetDocumentText(HasAntiTips() ? "SUB-RAIL/AT\r\nRAIL" : "SUB-RAIL\r\nRAIL");
        }

        /// <summary>
        /// Example: system width 120.25 with a mobile carriage at the left end only gives 120.25 +
        /// 1.5 - 0.5 = 121.25, which MathService.Ceiling rounds up to 122.
        /// </summary>
        public override float GetRailLength()
        {
            var flushStopLeft = HasFlushStopLeft() ? ExtraRailForFlushStop : -0.5f;
            var flushStopRight = HasFlushStopRight() ? ExtraRailForFlushStop : -0.5f;
            return MathService.Ceiling(GetSystemWidth() + flushStopLeft + flushStopRight);
        }

        /// <summary>
        /// One product line for all given rails. The count comes from GetGroutCount, which sums the
        /// bags before rounding up.
        /// </summary>
        public static void CalculateGrout(BOM quote, IEnumerable<Rail> rails, float railLength)
        {
            quote.AddProduct(GetGroutCount(rails, railLength), "C10.315.001");
        }

        /// <summary>
        /// Old carriage 2.375, new carriage 3.375, plus 2.375 on a Target floor; new with Target
        /// gives 5.75. GetFloors adds this to the height of the floor behind the last rail.
        /// </summary>
        protected override float GetCarriageBackDistance()
        {
            var distance = NewTelletraCarriage ? 3.375f : 2.375f;
            if (TargetFloor)
            {
                distance += 2.375f;
            }
            return distance;
        }

        /// <summary>
        /// The zone is widened to at least the rail length so the plan fits both ends of the rail.
        /// With no aisle and no carriages it is replaced by a fixed 100 by 50 box. Width always
        /// follows the final zone width.
        /// </summary>
        protected override void InitializeZone(bool doConfigure)
        {
            base.InitializeZone(doConfigure);
            Zone = GetSystemZone();
            Zone.Width = Math.Max(Zone.Width, GetRailLength());
            if (HasNoAisleNoCarriages())
            {
                Zone = new RectangleF(0f, 0f, 100f, 50f);
            }
            Width = Zone.Width;
        }

        /// <summary>
        /// HasRails false adds no rail product. Low-profile rails are priced piece by piece;
        /// standard rails by count per type.
        /// </summary>
        protected virtual void CalculateRails(BOM quote)
        {
            if (!HasRails)
            {
                return;
            }
            if (LowProfileRail)
            {
                CalculateRailBbo(quote);
            }
            else
            {
                CalculateRailStandard(quote);
            }
        }

        /// <summary>
        /// Without a floor, the false floor height is zero rather than the base value.
        /// </summary>
        protected override float GetFalseFloorHeight()
        {
            if (HasFloor())
            {
                return base.GetFalseFloorHeight();
            }
            return 0f;
        }

        /// <summary>
        /// Only Galrotor shelving gets the extra base shelf depth in GetBaseShelfDepth.
        /// </summary>
        protected override bool HasBaseShelfDepth(AbstractShelving shelving)
        {
            return shelving.GetName() == "Galrotor";
        }

        /// <summary>
        /// Width becomes the sum of all row widths. Every aisle row is then stretched to the
        /// tallest row's height. Rows of 40 and 30 wide with heights 100 and 120 give Width 70 and
        /// aisles 120 high.
        /// </summary>
        protected override void ConfigureCarriages()
        {
            var x = 0f;
            var b = 0f;
            base.ConfigureCarriages();
            foreach (var row in ManagerRows.Rows)
            {
                x += row.GetSize().Width;
                b = Math.Max(b, row.GetSize().Height);
            }
            foreach (var row in ManagerRows.Rows)
            {
                if (row.IsAisle)
                {
                    row.Height = b;
                }
            }
            Width = x;
        }

        /// <summary>
        /// Carriages with the no-shelving option keep the base depth. Otherwise each shelving picks
        /// 1.375 for old panels or 2 for current ones, but only on the new carriage, or for
        /// Galrotor only when fixed on the floor. 4DWideSpan is always 2.
        /// </summary>
        protected override void ConfigurePanelDepth(FrontRearPanel panel, Carriage carriage)
        {
            if (carriage.NoShelvingOption.Value.Exists)
            {
                base.ConfigurePanelDepth(panel, carriage);
                return;
            }
            var name = Shelving().GetName();
            if (name == "SmartShelf" || name == "Hybria")
            {
                if (NewCarriage())
                {
                    panel.Depth = HasOldPanel ? 1.375f : 2f;
                    return;
                }
            }
            if (name == "4DWideSpanOld" || name == "4DWideSpan")
            {
                if (NewCarriage())
                {
                    panel.Depth = 2f;
                    return;
                }
            }
            if (name == "GreenRak" && NewCarriage())
            {
                panel.Depth = HasOldPanel ? 1.375f : 2f;
                return;
            }
            if (name == "Galrotor" && carriage.IsFixedOnFloor)
            {
                panel.Depth = HasOldPanel ? 1.375f : 2f;
                return;
            }
            base.ConfigurePanelDepth(panel, carriage);
        }

        /// <summary>
        /// A custom panel height that is almost zero keeps the base height. Any other value
        /// overrides it.
        /// </summary>
        protected override void ConfigurePanelHeight(FrontRearPanel panel, Carriage carriage)
        {
            base.ConfigurePanelHeight(panel, carriage);
            if (CustomPanelHeight.AlmostZero())
            {
                return;
            }
            panel.Height = CustomPanelHeight;
        }

        /// <summary>
        /// The rail is centered in Width by GetRailOffset, and only the first rail is drawn as the
        /// front one. Connecting lines, dimensions and ramps are drawn after the rails.
        /// </summary>
        protected override void OnDrawRail(IGraphics2D drawer, float x, float y, bool showDimensions)
        {
            var previousPosition = 0f;
            var sRailLength = GetRailLength();
            x += GetRailOffset();
            foreach (var rail in Rails)
            {
                rail.DrawRail(drawer, x, y, sRailLength, Rails.IndexOf(rail) == 0);
                // Connecting lines are drawn only when there is a floor and a previous rail
                // exists. previousPosition is zero before the first rail, and also when a rail really sits at
                // 0.
                if (GeneralOption.FloorOption.Exists && MathService.NotEquals(previousPosition, 0f))
                {
                    drawer.DrawLine(x + sRailLength, y + rail.Position, x + sRailLength, y + previousPosition);
                    drawer.DrawLine(x, y + rail.Position, x, y + previousPosition);
                }
                previousPosition = rail.Position;
            }
            var view = RoomView.Current;
            // In the Plywood and Rails views with no rails, the system outline is drawn so the
            // system still shows on the plan.
            if ((view == RoomView.View.Plywood || view == RoomView.View.Rails) && Rails.Count == 0)
            {
                drawer.DrawRectangle(0f, 0f, GetSize().Width, GetSize().Height);
            }
            if (showDimensions)
            {
                DrawDimensions(drawer, x, y);
            }
            DrawRailRamp(drawer, x, y);
        }

        /// <summary>
        /// The zone is recomputed without configuring before drawing, so positions come from
        /// current carriages and rows. The name is placed 8.5 above the zone's bottom edge.
        /// </summary>
        protected override void DrawPlanOnly(IGraphics2D drawer)
        {
            InitializeZone(false);
            var sSystemZone = GetZone();
            DrawPlanOnly(drawer, X - sSystemZone.X, Y);
            DrawName(drawer, X + 5.5f, sSystemZone.Y + sSystemZone.Height - 8.5f);
        }

        /// <summary>
        /// With no aisle and no carriages, only the placeholder box is drawn, so no rail or
        /// dimension appears.
        /// </summary>
        protected override void DrawPlanOnly(IGraphics2D drawer, float x, float y)
        {
            if (HasNoAisleNoCarriages())
            {
                DrawPlanNoCarriages(drawer);
                return;
            }

            DrawPlanDefault(drawer, x, y);
        }

        /// <summary>
        /// The box fill is red with alpha 20, so it stays see-through over the plan. The label sits
        /// at half width and a quarter of the height.
        /// </summary>
        private void DrawPlanNoCarriages(IGraphics2D drawer)
        {
            var zone = GenericService.Get(GetZone());
            var color = Color.FromArgb(20, Color.Red);
            drawer.DrawRectangle(0, 0, zone.Width, zone.Height, Color.Black, color);
            drawer.DrawText(zone.Width/2f, zone.Height/4f, "NO CARRIAGES");
        }

        /// <summary>
        /// The rail is drawn at minus the shelving's extra front/back, so it lines up with the
        /// carriage bodies. Carriages are shifted right by the left flush-stop extension when one
        /// exists.
        /// </summary>
        private void DrawPlanDefault(IGraphics2D drawer, float x, float y)
        {
            DrawRail(drawer, x, -Shelving().GetExtraFrontBack(), false);
            DrawPlan_Carriages(drawer, x + GetCarriagesOffsetX(), y);
            DrawPlan_DimensionFrontRearRail(drawer, x, y, false);
            DrawPlan_DimensionCarriageLength(drawer, x);
            DrawPlan_DimensionFullLength(drawer, x);
            DrawPlan_DimensionHandleLength(drawer, x);
            DrawPlan_DimensionFlushStop(drawer, x);
            DrawPlan_DimensionFullWidth(drawer, x);
            DrawPlan_CommentLockPin(drawer);
            DrawPlan_CommentFullBack(drawer);
            DrawPlan_CommentDetails(drawer);
            DrawPlan_CommentPower(drawer);
            DrawPlan_CommentRamp(drawer);
            DrawPlan_NoWoodWarning(drawer);
        }

        /// <summary>
        /// Each side is set on or off separately, from its own end carriage.
        /// </summary>
        private void DrawPlan_DimensionFlushStop(IGraphics2D drawer, float x)
        {
            DrawPlan_DimensionFlushStopLeft(drawer, x);
            DrawPlan_DimensionFlushStopRight(drawer, x);
        }

        /// <summary>
        /// Measured from the zone's right edge rather than from x, over the 1.5 extension, with the
        /// text 10 to the right. Without a right flush stop, the named dimension is only turned off
        /// so it no longer shows.
        /// </summary>
        private void DrawPlan_DimensionFlushStopRight(IGraphics2D drawer, float x)
        {
            var top = GetTopPosition();
            var dimension = GetNamedDimension("FlushStopRight");
            if (HasFlushStopRight())
            {
                dimension.IsActive = true;
                dimension.PtA.Create(Zone.Width - ExtraRailForFlushStop, top);
                dimension.PtB.Create(Zone.Width, top);
                dimension.PtText.Create(Zone.Width + 10f, top + 10f);
                dimension.Draw(drawer);
            }
            else
            {
                dimension.IsActive = false;
            }
        }

        /// <summary>
        /// Spans x to x + 1.5 at the top, with the text 10 to the left. It is turned off when the
        /// first carriage is not mobile.
        /// </summary>
        private void DrawPlan_DimensionFlushStopLeft(IGraphics2D drawer, float x)
        {
            float top = GetTopPosition();
            var dimension = GetNamedDimension("FlushStopLeft");
            if (HasFlushStopLeft())
            {
                dimension.IsActive = true;
                dimension.PtA.Create(x, top);
                dimension.PtB.Create(x + ExtraRailForFlushStop, top);
                dimension.PtText.Create(x - 10f, top + 10f);
                dimension.Draw(drawer);
            }
            else
            {
                dimension.IsActive = false;
            }
        }

        /// <summary>
        /// Centers the rail in the system width. Width 120 with a rail of 123 gives -1.5, so the
        /// rail sticks out 1.5 on each side.
        /// </summary>
        private float GetRailOffset()
        {
            return (Width - GetRailLength()) / 2f;
        }

        /// <summary>
        /// An empty carriage list gives false, so a system with no carriages has no flush stops.
        /// </summary>
        private bool HasFlushStopLeft()
        {
            var allCarriages = GetAllCarriages().ToList();
            var leftCarriage = allCarriages.FirstOrDefault();
            return leftCarriage?.IsMobile == true;
        }

        private bool HasFlushStopRight()
        {
            var allCarriages = GetAllCarriages().ToList();
            var rightCarriage = allCarriages.LastOrDefault();
            return rightCarriage?.IsMobile == true;
        }

        /// <summary>
        /// Matches the left rail extension, so carriages start where the unextended rail would.
        /// </summary>
        private float GetCarriagesOffsetX()
        {
            if (!HasFlushStopLeft())
            {
                return 0f;
            }
            return ExtraRailForFlushStop;
        }

        /// <summary>
        /// A default carriage stands in when there are none, so the zone still has a height. The
        /// width is the sum of row widths. The vertical span runs from the highest carriage top to
        /// the lowest carriage bottom.
        /// </summary>
        private RectangleF GetSystemZone()
        {
            var carriages = GetAllCarriages().ToList(); 
            if (!carriages.Any())
            {
                carriages.Add(CreateDefaultCarriage());
            }
            var railWidth = ManagerRows.Rows.Sum(row => row.GetSize().Width);
            var listY = carriages.Select(GetCarriageZone).ToList();

            var sTop = listY.Any() ? listY.Min(x => x.Y) : 0f;
            var sBottom = listY.Any() ? listY.Max(x => x.Y + x.Height) : 0f;
            return new RectangleF(0f, sTop, railWidth, sBottom - sTop);
        }

        /// <summary>
        /// The skirt covers the longest carriage plus the extra front/back on both sides. That
        /// length is split by SplitSections with limits 96 and 12. Each section adds SkirtCount
        /// pieces in the carriage color, with the length in eighths in the code.
        /// </summary>
        private void CalculateSkirt(BOM quote)
        {
            int skirtCount = SkirtCount;
            if (skirtCount <= 0)
            {
                return;
            }
            var maxLength = GetMaxCarriageLength();
            var extraFrontBack = Shelving().GetExtraFrontBack();
            var length = maxLength + extraFrontBack + extraFrontBack;
            foreach (var section in MathService.SplitSections(length, 96f, 12f))
            {
                var code = ProductsNET.ProductAPI.Format("MOCSKIRT.{0:0000_8TH}.01", section);
                var color = GetCarriageColor();
                quote.AddProduct(skirtCount, code, "", color);
            }
        }

        /// <summary>
        /// Grout only applies to standard rails. Missing rails, low-profile rails or NoGrout each
        /// skip it.
        /// </summary>
        private void CalculateGrout(BOM quote)
        {
            if (!HasRails)
            {
                return;
            }
            if (LowProfileRail)
            {
                return;
            }
            if (NoGrout)
            {
                return;
            }
            var railLength = GetRailLength();
            var rails = Rails.ToList();
            CalculateGrout(quote, rails, railLength);
        }

        /// <summary>
        /// The rail length is divided by 12 and by 25, then scaled: 1 for a plain rail, 2 with an
        /// anti-tip, plus 3.3 with a SmartTrack. A 300 rail gives 1, 2, or 4.3 and 5.3 with a
        /// SmartTrack.
        /// </summary>
        private static float GetGroutBag(Rail rail, float railLength)
        {
            float bags;
            if (rail.HasAntiTip)
            {
                bags = railLength / 12f / 25f * 2f;
            }
            else
            {
                bags = railLength / 12f / 25f * 1f;
            }
            if (rail.HasSmartTrack)
            {
                bags += railLength / 12f / 25f * 3.3f;
            }
            return bags;
        }

        /// <summary>
        /// Fractions from all rails are summed before one round-up. Three plain rails of 150 give
        /// 0.5 each, 1.5 in total, and 2 bags.
        /// </summary>
        private static int GetGroutCount(IEnumerable<Rail> rails, float railLength)
        {
            return (int)MathService.Ceiling(rails.Sum(rail => GetGroutBag(rail, railLength)));
        }

        /// <summary>
        /// Zones 0 to 2 split the rails into plain and anti-tip. Zones 3 and 4 count every rail as
        /// seismic. Any other value leaves all three counts as the caller set them.
        /// </summary>
        private void GetRailsCount(ref int defaultCount, ref int antiTipCount, ref int seismicCount)
        {
            switch (SeismicZone.Value)
            {
                case 0:
                case 1:
                    defaultCount = Rails.Count - GetAntiTipRailsCount();
                    antiTipCount = GetAntiTipRailsCount();
                    return;
                case 2:
                    defaultCount = Rails.Count - GetAntiTipRailsCount();
                    antiTipCount = GetAntiTipRailsCount();
                    return;
                case 3:
                case 4:
                    seismicCount = Rails.Count;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// The caller passes anti-tip plus seismic as antiTipCount. Each rail section length gets
        /// one plain and one anti-tip cover line, even when a count is zero.
        /// </summary>
        private void CalculateRailsCover(BOM quote, int defaultCount, int antiTipCount)
        {
            if (!RailsCover)
            {
                return;
            }
            foreach (var length in MathService.GetSections(GetRailLength(), 96f, 12f, true))
            {
                quote.AddProduct(defaultCount, BOM.Format("00.601.501.{0:0000_8TH}", length));
                quote.AddProduct(antiTipCount, BOM.Format("00.601.507.{0:0000_8TH}", length));
            }
        }

        /// <summary>
        /// The rail length is placed into the given format, and the line is tagged "RAIL".
        /// </summary>
        private static void CalculateRail(BOM quote, int count, string format, float length)
        {
            quote.AddProduct(count, BOM.Format(format, length), "RAIL");
        }

        /// <summary>
        /// Each rail is cut into pieces by Utility.SubLengths with limits 12 and 47. Each piece
        /// adds one product, with its length as a three-digit number in the code.
        /// </summary>
        private void CalculateRailBbo(BOM quote)
        {
            var railLength = GetRailLength();
            var rails = GetRails();
            string format = (StainlessRail ? "MOC.RAILINOX" : "MOC.RAILBBO") + ".{0:000}";
            foreach (var rail in rails)
            {
                var subLengths = Utility.SubLengths(railLength, 12.0, 47.0);
                foreach (var length in subLengths)
                {
                    quote.AddProduct(1, ProductsNET.ProductAPI.Format(format, (float)length));
                }
            }
        }

        /// <summary>
        /// Counts start at zero, so any type GetRailsCount does not set is added with quantity 0.
        /// Seismic rails use the anti-tip code with the seismic marker, and their covers are
        /// counted with anti-tip covers.
        /// </summary>
        private void CalculateRailStandard(BOM quote)
        {
            int defaultCount = 0;
            int antiTipCount = 0;
            int seismicCount = 0;
            GetRailsCount(ref defaultCount, ref antiTipCount, ref seismicCount);
            float railLength = GetRailLength();
            CalculateRail(quote, defaultCount, GetProductFormat(false, false), railLength);
            CalculateRail(quote, antiTipCount, GetProductFormat(true, false), railLength);
            CalculateRail(quote, seismicCount, GetProductFormat(true, true), railLength);
            CalculateRailsCover(quote, defaultCount, antiTipCount + seismicCount);
        }

        /// <summary>
        /// Example: stainless, anti-tip, not seismic, without H and with F gives
        /// "RINOXSRATNGF/{0:#}". The seismic marker is only requested together with anti-tip.
        /// </summary>
        private string GetProductFormat(bool isAntiTip, bool isSeismic)
        {
            var inox = StainlessRail ? "INOX" : "";
            var antiTip = isAntiTip ? "AT" : "";
            var seismic = isSeismic ? "3-8" : "";
            var noRailsHardware = NoRailsHardware ? "H" : "";
            var railsTypeF = RailsTypeF ? "F" : "";
            return "R" + inox + "SR" + antiTip + seismic + "NG" + noRailsHardware + railsTypeF + "/{0:#}";
        }

        /// <summary>
        /// n rails give n - 1 floors between neighbours. When there is no rear ramp and a last rail
        /// exists, one more floor runs from that rail's back to the end of a default carriage plus
        /// the back distance.
        /// </summary>
        private IEnumerable<TelletraFloor> GetFloors()
        {
            var floors = new GenericCollection<TelletraFloor>();
            for (var i = 0; i <= Rails.Count - 2; i++)
            {
                var telletraFloor = GetFloorInfos(i, i + 1);
                floors.Add(telletraFloor);
            }
            if (GetRearRamp() != null)
            {
                return floors;
            }
            var lastRail = Rails.Last;
            if (lastRail == null)
            {
                return floors;
            }
            var extraFrontBack = Shelving().GetExtraFrontBack();
            var lastCarriage = CreateDefaultCarriage();
            var py = lastRail.GetPosB(false);
            var length = extraFrontBack + lastCarriage.GetCarriageLengthInches() + extraFrontBack;
            var distance = GetCarriageBackDistance();

            var lastFloor = new TelletraFloor();
            lastFloor.Width = 47.375f;
            lastFloor.Y = py;
            lastFloor.Height = length - py + distance;
            lastFloor.Correct();
            floors.Add(lastFloor);
            return floors;
        }

        /// <summary>
        /// The translation is not wrapped in Save/Restore, so the floor height stays applied for
        /// everything rendered afterwards.
        /// </summary>
        private void RenderBase(IDrawer3D drawer)
        {
            drawer.Translate(0.0, 0.0, GetFloorHeight());
            RenderFloors(drawer);
            RenderRails(drawer);
            RenderRamps(drawer);
        }

        /// <summary>
        /// Each floor is a 0.375 thick slab under z 0, spanning the full system width and its own Y
        /// range.
        /// </summary>
        private void RenderFloors(IDrawer3D drawer)
        {
            if (!HasFloor())
            {
                return;
            }
            drawer.SetMaterial(MoDrawMaterials.FloorMaterial);
            foreach (var floor in GetFloors())
            {
                drawer.DrawCube(0.0, floor.Y, -0.375, GetSize().Width, floor.Height, 0.375);
            }
        }

        /// <summary>
        /// Rendering also updates each rail's front flag, length and floor height, so these values
        /// reflect the last render.
        /// </summary>
        private void RenderRails(IDrawer3D drawer)
        {
            foreach (var rail in Rails)
            {
                rail.IsFront = Rails.First == rail;
                rail.Length = GetSize().Width;
                rail.FloorHeight = GetFloorHeight();
                rail.Render(drawer);
            }
        }

        private void RenderRamps(IDrawer3D drawer)
        {
            RenderFrontRamp(drawer);
            RenderRearRamp(drawer);
        }

        /// <summary>
        /// Save/Restore keeps the ramp's rotation from leaking into later drawing. The ramp hangs
        /// from the first rail's front edge, tilted by the asine of floor height over ramp depth,
        /// plus 180.
        /// </summary>
        private void RenderFrontRamp(IDrawer3D drawer)
        {
            var frontRamp = GetFrontRamp();
            if (frontRamp == null)
            {
                return;
            }
            var first = Rails.First;
            if (first == null)
            {
                return;
            }
            drawer.Save();
            drawer.Translate(0.0, first.GetPosA(true), 0.0);
            drawer.Rotate(180.0f + MathService.Asin(GetFloorHeight() / frontRamp.Depth), 1, 0, 0);
            drawer.SetMaterial(GetRampMaterial());
            drawer.DrawCube(0.0, 0.0, 0.0, GetSize().Width, frontRamp.Depth, 0.2f);
            drawer.Restore();
        }

        /// <summary>
        /// Mirrors the front ramp from the last rail's back edge, with the opposite tilt and no 180
        /// flip.
        /// </summary>
        private void RenderRearRamp(IDrawer3D drawer)
        {
            var rearRamp = GetRearRamp();
            if (rearRamp == null)
            {
                return;
            }

            var last = Rails.Last;
            if (last == null)
            {
                return;
            }
            drawer.Save();
            drawer.Translate(0.0, last.GetPosB(false), 0.0);
            drawer.Rotate(-MathService.Asin(GetFloorHeight() / rearRamp.Depth), 1, 0, 0);
            drawer.SetMaterial(GetRampMaterial());
            drawer.DrawCube(0.0, 0.0, 0.0, GetSize().Width, rearRamp.Depth, 0.2f);
            drawer.Restore();
        }

        /// <summary>
        /// The base product lines are added in this order: rails, floor, ramps, flush stops, grout,
        /// then skirts.
        /// </summary>
        private void CalculateBase(BOM quote)
        {
            CalculateRails(quote);
            CalculateFloor(quote);
            TelletraRampsCalculator.Create(this).Calculate(quote);
            CalculateFlushStop(quote);
            CalculateGrout(quote);
            CalculateSkirt(quote);
        }

        /// <summary>
        /// Only the first and last carriage rows are considered, because flush stops sit at the two
        /// ends of the system.
        /// </summary>
        private void CalculateFlushStop(BOM quote)
        {
            var first = ManagerRows.GetRows(RowFilterEnum.CARRIAGE).First;
            var last = ManagerRows.GetRows(RowFilterEnum.CARRIAGE).Last;
            CalculateFlushStop(quote, first);
            CalculateFlushStop(quote, last);
        }

        /// <summary>
        /// Adds one flush-stop component per mobile carriage in the row, sized by the system's rail
        /// count and the new-carriage setting.
        /// </summary>
        private void CalculateFlushStop(BOM quote, Row row)
        {
            if (row == null)
            {
                return;
            }
            foreach (var carriage in row.Carriages)
            {
                if (carriage.IsMobile)
                {
                    FlushStopComponent.Calculate(quote, row.System.Rails.Count, ColorOption.Carriage, carriage.System.NewCarriage());
                }
            }
        }

        /// <summary>
        /// Only mobile carriages are checked: width 20 to 48.5 with the carriage brake, 15 to 48.5
        /// without. The negated comparisons also reject NaN.
        /// </summary>
        private void ValidateCarriageWidth()
        {
            var mobileCarriages = GetAllMobileCarriages();
            foreach (var carriage in mobileCarriages)
            {
                var carriageWidth = carriage.GetCarriageWidth();
                if (carriage.MechanicalSafetyBrake.Value)
                {
                    if (!(carriageWidth >= 20f) || !(carriageWidth <= 48.5f))
                    {
                        MessageManager.Instance.AddError(Globalization.GetText("Telletra mobile carriages with mechanical safety brake must have a width between 20\" and 48\""));
                    }
                }
                else if (!(carriageWidth >= 15f) || !(carriageWidth <= 48.5f))
                {
                    MessageManager.Instance.AddError(Globalization.GetText("Telletra mobile carriages must have a width between 15\" and 48\""));
                }
            }
        }

        /// <summary>
        /// For GreenRak: an informational note always, a warning when rails are not stainless, and
        /// an error when the system brake is on.
        /// </summary>
        private void ValidateGreenRak()
        {
            if (Shelving().GetName() != "GreenRak")
            {
                return;
            }
            MessageManager.Instance.AddImportantWithoutPopup(Globalization.GetDocumentText("Message.Note.NotResponsible"));
            if (!StainlessRail)
            {
                MessageManager.Instance.AddWarning(Globalization.GetDocumentText("Please note that the GREENRAK rails are not stainless for this project."));
            }
            if (MechanicalSafetyBrake)
            {
                MessageManager.Instance.AddError(Globalization.GetText("GREENRAK cannot have mechanical safety brake option"));
            }
        }

        /// <summary>
        /// The Target definition is looked up from the section widths and the extra-rail setting. A
        /// missing definition is reported as an invalid configuration.
        /// </summary>
        private void ValidateTarget()
        {
            if (!TargetCarriage)
            {
                return;
            }
            var targetCarriageDef = TargetFactory.GetCarriageDef(GeneralOption.CarriageLength.Value.GetSectionWidths().ToArray(), TargetExtraRail);
            if (targetCarriageDef != null)
            {
                return;
            }
            MessageManager.Instance.AddError(Globalization.GetText("[System " + GetName() + "] This configuration of Target carriage is invalid"));
        }

        /// <summary>
        /// Target carriages take rail positions from the Target definition. All other new carriages
        /// build them from section widths.
        /// </summary>
        private void InitializeNewCarriageRails()
        {
            if (TargetCarriage)
            {
                InitializeNewCarriageRailsTarget();
                return;
            }
            InitializeNewCarriageRailsDefault();
        }

        /// <summary>
        /// Rails are cleared before the definition check, so an unknown Target setup leaves no
        /// rails at all. ValidateTarget and ValidateRailsGenerated then report it.
        /// </summary>
        private void InitializeNewCarriageRailsTarget()
        {
            var targetCarriageDef = TargetFactory.GetCarriageDef(GeneralOption.CarriageLength.Value.GetSectionWidths().ToArray(), TargetExtraRail);
            Rails.Clear();
            if (targetCarriageDef == null)
            {
                return;
            }
            foreach (var position in targetCarriageDef.Rails)
            {
                Rails.Add(new Rail
                {
                    Position = position
                });
            }
            InitializeAntiTips();
        }

        /// <summary>
        /// The shelving name maps to a carriage code. Galrotor widens every section by 0.125
        /// before the rail positions are built, so an Galrotor carriage gets its rails spaced for
        /// the wider sections. Rails are cleared before Build, and anti-tips are reassigned
        /// afterwards.
        /// </summary>
        private void InitializeNewCarriageRailsDefault()
        {
            var newCarriage = new NewCarriage();
            var extraLevelCount = 0f;
            var shelving = Shelving().GetName();
            // Hybria has no case, so its carriage code stays at whatever NewCarriage starts with.
            switch (shelving)
            {
                case "SmartShelf":
                    newCarriage.Shelving = "S";
                    break;
                case "4DWideSpanOld":
                case "4DWideSpan":
                    newCarriage.Shelving = "4D";
                    break;
                case "Galrotor":
                    newCarriage.Shelving = "A";
                    extraLevelCount = 0.125f;
                    break;
                case "GreenRak":
                    newCarriage.Shelving = "GR";
                    break;
            }
            newCarriage.Max96 = GeneralOption.OnlySmallParts.Value;
            newCarriage.Max72 = GeneralOption.OnlyExtraSmallParts.Value;
            newCarriage.Sections = GeneralOption.CarriageLength.Value.GetSectionWidths();
            // Galrotor sections [36, 48] become [36.125, 48.125]. Other shelvings add 0, which
            // leaves the widths unchanged.
            for (var i = 0; i < newCarriage.Sections.Count; i++)
            {
                newCarriage.Sections[i] += extraLevelCount;
            }
            Rails.Clear();
            newCarriage.Build();
            foreach (var position in newCarriage.Rails)
            {
                Rails.Add(new Rail
                {
                    Position = position
                });
            }
            InitializeAntiTips();
        }

        /// <summary>
        /// A single offending section is enough for the error, and it is reported once.
        /// </summary>
        private void ValidateCarriage20()
        {
            if (GetAllSections().Any(CheckValidateCarriage20))
            {
                MessageManager.Instance.AddError(Globalization.GetText("Telletra.NoBackToBackOnMobileLessThan20"));
            }
        }

        /// <summary>
        /// The non-short-circuit &amp; evaluates every test. The section fails only when the
        /// carriage is mobile, under 20 wide and back-to-back, on an old carriage.
        /// </summary>
        private bool CheckValidateCarriage20(Section section)
        {
            return section.Carriage.IsMobile & section.Carriage.GetCarriageWidth() < 20f & section.IsBackToBack() &
                   !NewCarriage();
        }

        /// <summary>
        /// Galrotor only. Each single-face mobile carriage adds its own error, so the message can
        /// repeat.
        /// </summary>
        private void ValidateCarriageGalrotor()
        {
            var text = Shelving().GetName();
            if (text != "Galrotor")
            {
                return;
            }
            foreach (var carriage in GetAllCarriages())
            {
                if (!carriage.IsDoubleFace & carriage.IsMobile)
                {
                    MessageManager.Instance.AddError(Globalization.GetText("Telletra.NoSFMobileGalrotor"));
                }
            }
        }

        /// <summary>
        /// Brake products are priced only for the old carriage. With NewTelletraCarriage nothing is
        /// added here.
        /// </summary>
        private void CalculateMechanicalSafetyBrake(BOM quote)
        {
            if (NewTelletraCarriage)
            {
                return;
            }
            foreach (var carriage in ManagerRows.GetCarrierCarriages())
            {
                CalculateMechanicalSafetyBrake(quote, carriage);
            }
        }

        /// <summary>
        /// Only mobile carriages with the carriage-level brake on are checked.
        /// </summary>
        private void ValidateMechanicalSafetyBrake()
        {
            foreach (var carriage in ManagerRows.GetCarrierCarriages())
            {
                if (carriage.IsMobile && carriage.MechanicalSafetyBrake.Value)
                {
                    ValidateMechanicalSafetyBrake(carriage);
                }
            }
        }

        /// <summary>
        /// Example: length 240 gives tier 2 and a price of 240 / 12 * 2 * 10.5 + 2 * 900 = 420 +
        /// 1800 = 2220. The code carries the carriage width, and the line is added as a direct
        /// product at that price.
        /// </summary>
        private static void CalculateMechanicalSafetyBrake(BOM quote, Carriage carriage)
        {
            if (!carriage.MechanicalSafetyBrake.Value || !carriage.IsMobile)
            {
                return;
            }
            var carriageWidth = carriage.GetCarriageWidth();
            var code = $"00.320.024/{carriageWidth}";
            var comment = string.Format(Globalization.GetDocumentText("MECH. FOOT LOCK ASS'Y {0}"), UnitSystem.Measure.Format(carriageWidth));
            var tier = 0;
            var length = carriage.CarriageLength.Value.Length;
            // These three ranges cover every length with no overlap, so tier is always 1, 2 or 3.
            if (length <= 180f)
            {
                tier = 1;
            }
            if (length > 180f && length < 420f)
            {
                tier = 2;
            }
            if (length >= 420f)
            {
                tier = 3;
            }
            var price = carriage.CarriageLength.Value.Length / 12f * 2f * 10.5f + tier * 900;
            quote.AddDirectProduct(1, code, comment, "ME", price, 0, "");
        }

        /// <summary>
        /// Width 18 to 48 and length 48 to 600 are checked separately, and GreenRak is always
        /// refused. A carriage can therefore add up to three errors.
        /// </summary>
        private void ValidateMechanicalSafetyBrake(Carriage carriage)
        {
            var carriageWidth = carriage.GetCarriageWidth();
            var length = carriage.CarriageLength.Value.Length;
            if (!(carriageWidth >= 18f) || !(carriageWidth <= 48f))
            {
                MessageManager.Instance.AddError(string.Format(Globalization.GetText("[System {0}] You cannot use the 'Mechanical Safety Brake' option on this system.\nThe width of mobile carriages must be >= 18\" and <= 48\"."), GetName()));
            }
            if (!(length >= 48f) || !(length <= 600f))
            {
                MessageManager.Instance.AddError(string.Format(Globalization.GetText("[System {0}] You cannot use the 'Mechanical Safety Brake' option on this system.\nThe length of mobile carriages must be >= 48\" and <= 600\"."), GetName()));
            }
            if (Shelving().GetName() == "GreenRak")
            {
                MessageManager.Instance.AddError(string.Format(Globalization.GetText("[System {0}] You cannot use the 'Mechanical Safety Brake' option on a GREENRAK."), GetName()));
            }
        }

        /// <summary>
        /// Low-profile rails allow seismic zones up to 2 and no anti-tip or SmartTrack rails. Each
        /// violation adds its own error.
        /// </summary>
        private void ValidateRailBbo()
        {
            if (!LowProfileRail)
            {
                return;
            }
            if (SeismicZone.Value > 2)
            {
                MessageManager.Instance.AddError("Low Level Rails option cannot be used in seismic zone levels greater than 2");
            }
            if (Rails.Any(rail => rail.HasAntiTip))
            {
                MessageManager.Instance.AddError("Low Level Rails option is incompatible with anti-tip rails");
            }
            if (Rails.Any(rail => rail.HasSmartTrack))
            {
                MessageManager.Instance.AddError("Low Level Rails option is incompatible with the PowerTrack");
            }
        }

        /// <summary>
        /// Each rail after the first gets a vertical dimension from the previous rail, at the right
        /// edge of the zone. Missing annotation slots are skipped. After the loop, position holds
        /// the last rail's position, which the Rails view uses for the horizontal rail-length
        /// dimension.
        /// </summary>
        private void DrawDimensions(IGraphics2D drawer, float x, float y)
        {
            if (Rails.Count == 0)
            {
                return;
            }
            var first = Rails.First;
            var position = first.Position;
            var isFirst = true;
            foreach (var rail in Rails)
            {
                if (!isFirst)
                {
                    var safe = GetAnnotationManager().Annotations().DimRailX.GetSafe(Rails.IndexOf(rail));
                    if (safe != null)
                    {
                        safe.PtA.Create(x + GenericService.Get(GetZone()).Width, y + position);
                        safe.PtB.Create(x + GenericService.Get(GetZone()).Width, y + rail.Position);
                        safe.PtText.Create(x + 10f + GenericService.Get(GetZone()).Width, y + (rail.Position + position) / 2f);
                        safe.eDimension = Dimension2D.EnumDimension.Vertical;
                        safe.IsActive = true;
                        safe.Draw(drawer);
                    }
                    position = rail.Position;
                }
                else
                {
                    isFirst = false;
                }
            }
            first = Rails.First;
            switch (RoomView.Current)
            {
                case RoomView.View.Plywood when HasFloor():
                    DrawRailFloor(drawer, x, y);
                    break;
                case RoomView.View.Rails:
                {
                    var topRail = GetAnnotationManager().Annotations().DimTopRail;
                    topRail.eDimension = Dimension2D.EnumDimension.Horizontal;
                    topRail.PtA.Create(x, y + position);
                    topRail.PtB.Create(Width, y + position);
                    topRail.PtText.Create(Width / 2f, y + position + first.Position + 3f + 5f);
                    topRail.IsActive = true;
                    topRail.Dimension = GetRailLength();
                    topRail.Draw(drawer);
                    break;
                }
            }
        }

        /// <summary>
        /// The translation is saved and restored so floor pieces use rail-local coordinates without
        /// shifting later drawing.
        /// </summary>
        private void DrawRailFloor(IGraphics2D drawer, float x, float y)
        {
            drawer.Save();
            drawer.Translate(x, y);
            var floors = GetFloors();
            foreach (var floor in floors)
            {
                DrawRailFloorRow(drawer, floor);
            }
            drawer.Restore();
        }

        /// <summary>
        /// One adjustable-floor product per floor from GetFloors. Its code holds the rail length in
        /// whole units and the floor height in eighths.
        /// </summary>
        private void CalculateFloor(BOM quote)
        {
            if (!HasFloor())
            {
                return;
            }

            IEnumerable<TelletraFloor> floors = GetFloors();
            var railLength = GetRailLength();
            var woodFloorFormat = GetWoodFloorFormat();
            foreach (var floor in floors)
            {
                string code = BOM.Format(woodFloorFormat, floor.Height, railLength);
                quote.AddProduct(1, code, "ADJFL");
            }
        }

        private string GetGroovedCode()
        {
            if (!GeneralOption.FloorOption.Grooved)
            {
                return "";
            }
            return "G";
        }

        /// <summary>
        /// The floor choice is suffixed with "G" when the floor is grooved, for example "ADJFLM"
        /// becomes "ADJFLMG".
        /// </summary>
        private string GetWoodFloorCode()
        {
            return GeneralOption.FloorOption.Choice + GetGroovedCode();
        }

        /// <summary>
        /// Argument {1} is the rail length in whole units; {0} is the floor height in eighths. Most
        /// keys map to a code of the same name; ADJFLN and ADJFLT map to other names. Unknown keys
        /// give an empty format.
        /// </summary>
        private string GetWoodFloorFormat()
        {
            switch (GetWoodFloorCode())
            {
                case "ADJFL":
                    return "ADJFL/{1:#}.{0:8TH}";
                case "ADJFLFR":
                    return "ADJFLFR/{1:#}.{0:8TH}";
                case "ADJFLFRG":
                    return "ADJFLFRG/{1:#}.{0:8TH}";
                case "ADJFLG":
                    return "ADJFLG/{1:#}.{0:8TH}";
                case "ADJFLM":
                    return "ADJFLM/{1:#}.{0:8TH}";
                case "ADJFLMG":
                    return "ADJFLMG/{1:#}.{0:8TH}";
                case "ADJFLMT":
                    return "ADJFLMT/{1:#}.{0:8TH}";
                case "ADJFLMTG":
                    return "ADJFLMTG/{1:#}.{0:8TH}";
                case "ADJFLN":
                    return "ADJFLNG/{1:#}.{0:8TH}";
                case "ADJFLT":
                    return "ADJFLTG1/{1:#}.{0:8TH}";
                case "ADJFLTARG":
                    return "ADJFLTARG/{1:#}.{0:8TH}";
                case "ADJFLTFR":
                    return "ADJFLTFR/{1:#}.{0:8TH}";
                case "ADJFLTFRG":
                    return "ADJFLTFRG/{1:#}.{0:8TH}";
                case "ADJFLTG":
                    return "ADJFLTG/{1:#}.{0:8TH}";
                case "ADJFLTN":
                    return "ADJFLTN/{1:#}.{0:8TH}";
                case "ADJFLTNG":
                    return "ADJFLTNG/{1:#}.{0:8TH}";
                case "ADJFLTP":
                    return "ADJFLTP/{1:#}.{0:8TH}";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Each floor strip is split along the rail length into plywood pieces, and each piece is
        /// drawn.
        /// </summary>
        private void DrawRailFloorRow(IGraphics2D drawer, TelletraFloor telletraFloor)
        {
            var length = GetRailLength();
            var floors = GetTelletraFloors(telletraFloor, length);
            foreach (var floor in floors)
            {
                DrawRailFloorPlyWood(drawer, floor);
            }
        }

        /// <summary>
        /// The passed floor is updated for each piece and then cloned, so every yielded piece is
        /// independent. The caller's floor is left holding the last piece's X and width.
        /// </summary>
        private static IEnumerable<TelletraFloor> GetTelletraFloors(TelletraFloor floor, float railLength)
        {
            float px = 0.0f;
            foreach (var subLength in GetTelletraFloorSubLengths(railLength))
            {
                floor.X = px;
                floor.Width = subLength;
                yield return floor.Clone();
                px += floor.Width;
            }
        }

        /// <summary>
        /// Full 47.375 pieces with the remainder at the end. A remainder under 12 is merged with
        /// one full piece and re-split into a 27 piece first. Length 124 gives 47.375, 47.375,
        /// 29.25. Length 100 gives 27, 47.375, 25.625.
        /// </summary>
        private static IEnumerable<float> GetTelletraFloorSubLengths(float length)
        {
            var sSpecial = 0f;
            var count = (int)Math.Floor(length / 47.375f);
            var remaining = length - count * 47.375f;
            if (remaining > 0f && remaining < 12f)
            {
                count--;
                remaining += 47.375f;
                sSpecial = 27f;
                remaining -= sSpecial;
            }
            if (sSpecial > 0f)
            {
                yield return sSpecial;
            }
            foreach (var c in Enumerable.Range(1, count))
            {
                yield return 47.375f;
            }
            if (remaining > 0f)
            {
                yield return remaining;
            }
        }

        /// <summary>
        /// The size label is registered with the legend, and its returned text is drawn centered on
        /// the piece.
        /// </summary>
        private static void DrawRailFloorPlyWood(IGraphics2D drawer, TelletraFloor floor)
        {
            var text = Globalization.GetDocumentText("PLYWOOD \r\n") + UnitSystem.Measure.Format(floor.Width, 8) + " X " + UnitSystem.Measure.Format(floor.Height, 8);
            drawer.DrawRectangle(floor.X, floor.Y, floor.Width, floor.Height);
            drawer.DrawText(floor.X + floor.Width / 2f, floor.Y + floor.Height / 2f, Legend.Instance.AddItem(text, true), true, TextAlign.Center, TextAlign.Center);
        }

        /// <summary>
        /// Both ramps are stretched to the rail length. The front ramp is drawn 0.5 before the
        /// first rail and the rear ramp 0.5 after the last one. The same variable is reused for the
        /// rear ramp.
        /// </summary>
        private void DrawRailRamp(IGraphics2D drawer, float x, float y)
        {
            var frontRamp = GetFrontRamp();
            var first = Rails.First;
            var sRailLength = GetRailLength();
            if (frontRamp != null && first != null)
            {
                frontRamp.Width = sRailLength;
                frontRamp.DrawPlan(drawer, x, y + first.Position - 0.5f, true);
            }
            frontRamp = GetRearRamp();
            var last = Rails.Last;
            if (frontRamp == null)
            {
                return;
            }
            if (last == null)
            {
                return;
            }
            frontRamp.Width = sRailLength;
            frontRamp.DrawPlan(drawer, x, y + last.Position + 0.5f, false);
        }

        /// <summary>
        /// The floor spans the gap from the end of rail1 to the start of rail2. Only the first rail
        /// passes true to GetPosB. The width starts at one 47.375 piece before Correct runs.
        /// </summary>
        private TelletraFloor GetFloorInfos(int rail1, int rail2)
        {
            var telletraFloor = new TelletraFloor();
            var rail1Info = Rails[rail1];
            var rail2Info = Rails[rail2];
            telletraFloor.Width = 47.375f;
            telletraFloor.Height = rail2Info.GetPosA(false) - rail1Info.GetPosB(rail1 == 0);
            telletraFloor.Y = rail1Info.GetPosB(rail1 == 0);
            telletraFloor.Correct();
            return telletraFloor;
        }

        /// <summary>
        /// Wheels sit 7.5 in from the carriage width in total, so a 36 carriage gives 28.5.
        /// </summary>
        protected override float GetWheelDistance(float carriageWidth)
        {
            return carriageWidth - 7.5f;
        }

        /// <summary>
        /// Hides the base method. True when any carriage, in any row, has no shelving.
        /// </summary>
        public new bool HasNoShelving()
        {
            return GetAllCarriages().Any(x => x.HasNoShelving());
        }

        /// <summary>
        /// A system with no shelving on any carriage is always at least type 3. Otherwise the base
        /// rule applies.
        /// </summary>
        public override int GetMinimalProductType()
        {
            if (HasNoShelving())
            {
                return 3;
            }
            return base.GetMinimalProductType();
        }
    }
}
