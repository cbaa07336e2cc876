/*
 * Defines the SafeAisle variant of a Telletra mobile system, adding electrical equipment on top of
 * the base system. Configure forces a fixed set of options, then hands off to the electrical
 * command helpers. Calculate and CalculateExtra push products into the BOM: base products and
 * column products first, then each electrical component, and, only at the Advanced security level,
 * camera, LED, power supply, loom cable and bumper extrusion products. Drawing and rendering
 * overrides pass each extra view to the matching component class. ElectricalOptionsEx is the
 * shared state most rules read, such as PowerTrack for floor height, rail products and length
 * limits.
 */
using Foundation;
using Foundation.Drawing3D;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products.Shared;
using System;
using System.Drawing;
using Foundation.Canvas;
using Utils.Core;
using Utils.UI;
using Utils.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products.Telletra;
using ProductsNET;
using System.Linq;
using SystemColors = System.Drawing.SystemColors;
using ToolTip = System.Windows.Forms.ToolTip;
using DialogResult = System.Windows.Forms.DialogResult;
using static Tortatia.MoMoney.Material;
using static Foundation.Globalization;
using Carriage = Tortatia.Products.Shared.Carriage;

namespace Tortatia.MoSystems.Telletra
{
    public class TelletraElectricalSystem : TelletraSystem
    {
        public const string Name = "SafeAisle";
        public ElectricalOptions ElectricalOptions = new ElectricalOptions();
        /// <summary>
        /// The extended options drive most choices here: PowerTrack, LEDGuard, HingedPanel,
        /// SecurityLevel and MechanicalFloorLockingDevice.
        /// </summary>
        public ElectricalOptionsEx ElectricalOptionsEx = new ElectricalOptionsEx();

        public TelletraElectricalSystem()
        {
            AvailableBumpers = TelletraElectricalSystemCommand.GetAvailableBumpers;
            ManagerRows = new TelletraElectricalSystemCarriages(this);
            // Configure later replaces this with HSA, so the handle name seen depends on whether
            // Configure has run.
            HandleOption.Value.Name = "HME";
            // Calls the virtual GetDefaultPanelSpacing from the constructor, which gives 1 for
            // this class.
            GeneralOption.PanelSpacing.Value = GetDefaultPanelSpacing();
        }

        public override void Calculate(BOM quote)
        {
            // Base products come first, then column products for mobile carriages; the fixed extra
            // product goes into a separate quote tagged with this system's name and appended to
            // the main one.
            base.Calculate(quote);
            CalculateCarriages(quote);
            const string Text1 = "W200.460.7";
            var otherVersion = new global::MoDraw.Quote();
            otherVersion.SetSystem(GetName());
            otherVersion.AddProduct0(Text1);
            quote.Append(otherVersion);
        }

        public override void Configure()
        {
            // Runs after base.Configure so the values forced below override whatever the base set.
            base.Configure();
            MechanicalSafetyBrake = false;
            ElectricalOptions.SmartTrack = false;
            ElectricalOptionsEx.PowerTrack = false;
            // Update runs after SmartTrack and PowerTrack are cleared, so it sees both off.
            ElectricalSystemCommand.Update(this);
            HandleOption.Value.LockPins.Value = false;
            if (Rails.First != null)
            {
                // Copies the PowerTrack flag, which is false at this point, onto the first rail;
                // skipped when there is no first rail.
                Rails.First.HasSmartTrack = ElectricalOptionsEx.PowerTrack;
            }
            HandleOption.Value.Name = "HSA";
            ElectricalSystemCommand.ConfigureMasterSecondary(this);
            ElectricalOptionsCommand.InstallKeyPads(this);
            // Properties are rebuilt after keypads are installed and options have settled, and
            // lock key flags are cleared last on every carriage.
            ConfigureProperties();
            DeleteLockKeys();
        }

        public override float GetFloorHeight()
        {
            // PowerTrack sets the floor to 2; GetFalseFloorHeight subtracts 0.625 from it, giving
            // 1.375.
            return (ElectricalOptionsEx.PowerTrack) ? 2 : base.GetFloorHeight();
        }

        public override VRange GetCarriageLengthRange(bool enableUnlimited)
        {
            // Order matters: LEDGuard gives 48 to 720 even when unlimited length is allowed. Next,
            // the unlimited client setting, only when the caller enables it, gives 36 to
            // float.MaxValue. Otherwise PowerTrack caps length at 420 instead of 720. The single &
            // means HasUnlimitedCarriageLength is called even when enableUnlimited is false.
            if (ElectricalOptionsEx.LEDGuard)
            {
                return new VRange(48, 720);
            }
            if (MoClientAccess.HasUnlimitedCarriageLength() & enableUnlimited)
            {
                return new VRange(36, float.MaxValue);
            }
            return ElectricalOptionsEx.PowerTrack ? new VRange(48, 420) : new VRange(48, 720);
        }

        public override SystemChoices GetChoices()
        {
            return TelletraElectricalSystemChoicesCommand.GetChoices(this);
        }
        public override string GetCoreName()
        {
            return Name;
        }

        public override float GetHandleY()
        {
            // LEDGuard lowers the handle height from 47.25 to 44.
            return (ElectricalOptionsEx.LEDGuard) ? 44 : 47.25f;
        }

        public override GenericCollection<string> GetLegendItems()
        {
            var legends = new GenericCollection<string>();
            legends.AddUnique("LegendScissorArm");
            legends.AddUnique("LegendPowerSupply");
            legends.AddUnique("LegendHumanDetector");
            return legends;
        }

        public override ItemComment GetLockKey()
        {
            // Only a mechanical floor locking device yields a lock key comment; in every other
            // case callers get null.
            return ElectricalOptionsEx.MechanicalFloorLockingDevice ? new ItemComment("", "", GetDocumentText("MECHANICAL\r\nLOCK KEY")) : null;
        }

        public override float GetMinimumCarriageWidth(Carriage carriage)
        {
            // Carriages that IsFixedMinimum15 accepts get a minimum width of 15; others use the
            // base rule.
            return ElectricalSystemCommand.IsFixedMinimum15(carriage) ? 15 : base.GetMinimumCarriageWidth(carriage);
        }

        public override string GetProductName()
        {
            return Name;
        }

        public override DialogResult ShowProperties()
        {
            var result = CoreSystemForm.Show(new SafeAisleControl(this));

            // The shared message form is reset only when the dialog ends with OK.
            if (result == DialogResult.OK) MessageForm.Instance.Reset();

            return result;
        }

        public override string ToString()
        {
            return "Telletra Electrical";
        }
        public override void Validate()
        {
            base.Validate();
            // Bumper warnings are added after the base checks and before the electrical command's
            // own validation.
            ValidateBumpers();

            ElectricalSystemCommand.Validate(this);
        }

        protected override void DrawRailExtra(IGraphics2D drawer)
        {
            PowerTrack.DrawRail(drawer, this);
        }

        protected override void CalculateRails(BOM quote)
        {
            base.CalculateRails(quote);
            if (ElectricalOptionsEx.PowerTrack)
            {
                // Adds one PowerTrack product whose code carries the rail length, after the base
                // rail products.
                quote.AddProduct(1, $"MEXTRPTA.{GetRailLength()}", "TRAK", "");
            }
        }

        protected override void CalculateExtra(BOM quote)
        {
            // This local, from ElectricalOptionsCommand, hides the ElectricalOptions field inside
            // this method. Its SecurityLevel decides the Advanced block below, while
            // CalculateSafestAisle reads ElectricalOptionsEx.SecurityLevel instead.
            var ElectricalOptions = ElectricalOptionsCommand.GetElectricalOptions(this);

            quote.GetGlobalQuote().SetSystem(quote.GetSystemName());
            quote.GetGlobalQuote().UseOptionFamily("ElectricalFamily");
            // Every product added from here until PopDefaultColor at the end uses the electrical
            // color option, so the push and pop must stay paired.
            quote.PushDefaultColor(ColorOption.Electrical);

            PowerBox.Calculate(quote, this);
            ElectricalCase.Calculate(quote, this);
            Motor.Calculate(quote, this);
            DistanceSensor.Calculate(quote, this);
            ElectricalHandle.Calculate(quote, this);
            LEDGuard.Calculate(quote, this);

            // Advanced level only: camera and LED kits, carriage bumper extrusions, power supply
            // and loom cables.
            if (ElectricalOptions.SecurityLevel.Equals(ElectricalOptionsEx.SecurityLevelEnum.Advanced))
            {
                CalculateSafestAisle(quote);
                CalculateTelletraCarriages(quote);
                CalculatePowerSupply(quote);
                CalculateElectricalCable(quote);
            }

            InfraRed.Calculate(quote, this);
            PeopleCounter.Calculate(quote, this);
            HumanDetector.Calculate(quote, this);
            ScissorArm.Calculate(quote, this);
            PowerTrack.Calculate(quote, this);
            Ratchet.Calculate(quote, this);
            UPS.Calculate(quote, this);
            FloorLockingPin.Calculate(quote, this);
            FireAlarm.Calculate(quote, this);
            OverHeadLight.Calculate(quote, this);
            LoomWireRaceway.Calculate(quote, this);
            EPulse.Calculate(quote, this);
            SmartBox.Calculate(quote, this);
            EPulseMobile.Calculate(quote, this);

            // One ETEMPADS-02 per quote, followed by one cable tie product per carriage.
            quote.AddProduct(1, "ETEMPADS-02", "", "");
            CalculateCableTies(quote);
            quote.PopDefaultColor();
        }

        protected override void DrawElevationA_Extra(IGraphics2D drawer, float x, float y, FrontRearPanel panel, Carriage carriage)
        {
            Ratchet.DrawElevationFrontPanel(drawer, x, y, panel, carriage);
        }

        protected override void DrawElevationB_Extra(IGraphics2D drawer, float x, float y, Section section)
        {
           InfraRed.DrawElevationFrontShelving(drawer, x, y, section);
        }

        /// <summary>
        /// Three DrawElevationC_Extra overloads exist, told apart by parameter list: a panel, a
        /// section, or a section with explicit position and size.
        /// </summary>
        protected override void DrawElevationC_Extra(IGraphics2D drawer, float x, float y, FrontRearPanel panel)
        {
            PeopleCounter.DrawElevationSidePanel(drawer, x, y, panel);
        }

        protected override void DrawElevationC_Extra(IGraphics2D drawer, float x, float y, Section section)
        {
            InfraRed.DrawElevationSide(drawer, x, y, section);
        }

        protected override void DrawElevationC_Extra(IGraphics2D drawer, Section section, float x, float y, float width, float height)
        {
            HumanDetector.DrawElevationSide(drawer, section, x, y, width, height);
            ScissorArm.DrawElevationSide(drawer, section, x, y, width, height);
            DistanceSensor.DrawElevationSide(drawer, section, x, y, width, height);
        }

        protected override void DrawElevationFullExtra(IGraphics2D drawer)
        {
            ScissorArm.DrawElevationFull(drawer, this);
        }

        protected override void DrawPlanExtra(IGraphics2D drawer)
        {
            PowerBox.DrawTop(drawer, this);
            ScissorArm.DrawLayout(drawer, this);
            HumanDetector.DrawLayout(drawer, this);
            OverHeadLight.DrawLayout(drawer, this);
        }

        protected override float GetFalseFloorHeight()
        {
            // With PowerTrack the false floor sits 0.625 below the floor height of 2, giving
            // 1.375.
            return ElectricalOptionsEx.PowerTrack ? GetFloorHeight() - 0.625f : base.GetFalseFloorHeight();
        }

        protected override TelletraCarriagesCalculator GetTelletraCarriagesCalculator()
        {
            return TelletraElectricalCarriagesCalculator.Create(this);
        }

        protected override void RenderExtra(IDrawer3D drawer)
        {
            ScissorArm.Render(drawer, this);
            HumanDetector.Render(drawer, this);
            OverHeadLight.Render(drawer, this);
        }

        protected override void ConfigurePanelDepth(FrontRearPanel panel, Carriage carriage)
        {
            // Hinged panels are 4.25 deep; all others are 2.844.
            panel.Depth = ElectricalOptionsEx.HingedPanel ? 4.25f : 2.844f;
        }

        protected override float GetDefaultPanelSpacing()
        {
            return 1f; // 1 inch spacing
        }

        private void ValidateBumpers()
        {
            var electricalOption = ElectricalOptionsCommand.GetElectricalOptions(this);
            // No warnings are added when no electrical options are found.
            if (electricalOption == null) return;

            var bumper = GeneralOption.Bumper.Value;
            var systemName = "[System " + GetName() + "]";

            // Basic expects a 3/4 bumper, Intermediate and Advanced expect 1 1/4; any other level
            // adds no warning.
            switch (electricalOption.SecurityLevel)
            {
                case ElectricalOptionsEx.SecurityLevelEnum.Basic:
                    if (MathService.NotEquals(bumper, 3f / 4))
                        MessageManager.Instance.AddWarning(systemName + " " + GetText("Bumpers should be 3/4\" for SafeAisle with Basic Safety Level"));
                    break;
                case ElectricalOptionsEx.SecurityLevelEnum.Intermediate:
                    if (MathService.NotEquals(bumper, 1.25f))
                        MessageManager.Instance.AddWarning(systemName + " " + GetText("Bumpers should be 1 1/4\" for SafeAisle with Intermediate Safety Level"));
                    break;
                case ElectricalOptionsEx.SecurityLevelEnum.Advanced:
                    if (MathService.NotEquals(bumper, 1.25f))
                        MessageManager.Instance.AddWarning(systemName + " " + GetText("Bumpers should be 1 1/4\" for SafeAisle with Advanced Safety Level"));
                    break;
            }
        }

        private void DeleteLockKeys()
        {
            // Clears both lock key flags on every carriage; Configure calls this after
            // InstallKeyPads.
            foreach (var item in GetAllCarriages())
            {
                item.HasLockKey = false;
                item.SeperateLockKey = false;
            }
        }

        private void CalculateCableTies(BOM quote)
        {
            // One product line of quantity 1 per carriage, so four carriages add four lines.
            foreach (var item in GetAllCarriages())
            {
                quote.AddProduct(1, "42.850.097.02", "", "");
            }
        }

        private void CalculateCarriageColumns(BOM quote, Carriage carriage)
        {
            // Must not be a fixed carriage
            if (!carriage.IsMobile) return;

            // Must have a column
            if (!carriage.HasColumn()) return;

            var isDualAccess = GeneralOption.DualAccess;
            // Dual access raises the column count from 1 to 2 for each qualifying carriage.
            var quantity = (isDualAccess) ? 2 : 1;
            quote.AddProduct(quantity, "MOCCOLUMN-EL.01A", "", "");
        }

        private void CalculateCarriages(BOM quote)
        {
            foreach (var carriage in GetAllCarriages())
            {
                CalculateCarriageColumns(quote, carriage);
            }
        }

        private void ConfigureProperties()
        {// 1. Generic property = Overflow, System, Aisle, Section ...
            var systemProperty = new TelletraSystemProperty(this);

            // 2. Electricals properties
            var electricalsProperty = new ElectricalOptionsProperty(ElectricalOptionsEx);
            ElectricalOptionsCommand.UpdateProperties(ElectricalOptionsEx.SystemEnum.SafeAisle,
                systemProperty, electricalsProperty);
        }

        private static void CalculatePowerSupply(BOM quote)
        {
            // 1. quote power supply
            quote.AddProduct(1, "ELS.LGA.042", "", "");
        }

        private void CalculateSafestAisle(BOM quote)
        {
            // Repeats the Advanced check, so the method adds nothing when called for any other
            // level.
            if (ElectricalOptionsEx.SecurityLevel != ElectricalOptionsEx.SecurityLevelEnum.Advanced) { return; }
            foreach (var carriage in GetAllCarriages())
            {
                // Fixed carriages get one set of camera kit, bracket and LED parts; mobile
                // carriages get two.
                var isFixe = carriage.IsFixe;
                CalculateCameraKit(quote, isFixe);
                CalculateInfrarougeLedKit(quote, carriage, isFixe);
            }
        }

        static private void CalculateCameraKit(BOM quote, bool isFixe)
        {
            const string CameraKit = "ELS.LGA.005";
            const string CameraBracket = "ELS.LGA.040";
            var quantity = isFixe ? 1 : 2;
            quote.AddProduct(quantity, CameraKit, "", "");
            quote.AddProduct(quantity, CameraBracket, "", "");
        }

        private static void CalculateInfrarougeLedKit(BOM quote, Carriage carriage, bool isFixe)
        {
            const string Kit = "D36.300.101";
            var qty = isFixe ? 1 : 2;
            // Example: length 192 gives ratio 2; for a mobile carriage qty is 2, and 2*2*1.06 =
            // 4.24 rounds up to 5 kits. Rounding up the 6% extra means length 96 on a fixed
            // carriage gives 1.06, so 2 kits.
            var ratio = Convert.ToInt32(Math.Ceiling(carriage.CarriageLength.Value.Length / 96));
            var barLedinchWithTax = (int)Math.Ceiling(ratio * qty * 1.06);
            quote.AddProduct(barLedinchWithTax, Kit, "", "");
            // Adds one ELS.LGA.045 per camera side count, its code carrying the carriage length in
            // BOM.Format's 0000_8TH pattern.
            quote.AddProduct(qty, BOM.Format("ELS.LGA.045.{0:0000_8TH}", carriage.CarriageLength.Value.Length), "", "");
        }

        private void CalculateElectricalCable(BOM quote)
        {
            const string Cable1 = "EWLG3.P4J1.{0:00}";
            const string Cable2 = "EWLG3.P4J2.01";
            const string Cable3 = "EWLG3.P4J3.{0:00}";
            const string Cable4 = "EWLG.P6AJ23.{0:00}";
            const string Cable5 = "EWLG.P6AJ24.{0:00}";
            const string Cable6 = "EWLG.P6CP6C.{0:00}";
            const int OneCable = 1;
            const int TwoCables = 2;
            var i = 0;
            var height = 0f;
            var carriages = GetAllCarriages().ToList();
            if (!carriages.Any()) { return; }
            // The first carriage is dropped, so N carriages give N-1 cable sets; an empty list
            // adds nothing.
            carriages.RemoveAt(0);
            // height stays 0 when there are no aisles; otherwise it is the first aisle's width,
            // used only for the vertical loom.
            if (GetAllAisles().FirstOrDefault() != null || GetAllAisles().Any())
            {
                height = GetAllAisles().FirstOrDefault().Width;
            }

            foreach (var carriage in carriages)
            {
                var Hloom = carriage.Height;
                var Hshelving = carriage.ShelvingHeight.Value;
                // Each quantity is a sum of dimensions rounded up in steps of 12. Example:
                // shelving 96, carriage height 6, width 40 and aisle 36 give ceil(102/12)=9,
                // ceil(98/12)=9 and ceil(282/12)=24.
                var QtyPerLoomLength = Math.Ceiling((Hshelving + Hloom) / 12);
                var QtyPerLoomWidth = Math.Ceiling((Hloom + 12 + 2 * carriage.Width) / 12);
                var QtyPerLoomHeight = Math.Ceiling((2 * Hshelving + 2 * height + Hloom + 12) / 12);
                // Cables 1 to 3 are added in pairs per carriage; Cable4 or Cable5 and Cable6 are
                // added singly.
                quote.AddProduct(TwoCables, BOM.Format(Cable1, QtyPerLoomLength), "", "");
                quote.AddProduct(TwoCables, Cable2, "", "");
                quote.AddProduct(TwoCables, BOM.Format(Cable3, QtyPerLoomWidth), "", "");
                // i is 0 only for the first carriage left after the removal, which takes Cable4;
                // every later one takes Cable5.
                if (i == 0)
                {
                    quote.AddProduct(OneCable, BOM.Format(Cable4, QtyPerLoomLength), "", "");
                }
                else
                {
                    quote.AddProduct(OneCable, BOM.Format(Cable5, QtyPerLoomLength), "", "");
                }
                quote.AddProduct(OneCable, BOM.Format(Cable6, QtyPerLoomHeight), "", "");
                i++;
            }
        }

        private void CalculateTelletraCarriages(BOM quote)
        {
            // Every carriage except the last gets a built carriage model and bumper extrusions; k
            // counts those handled, so with 3 carriages the first 2 are processed.
            var qty = GetAllCarriages().Count();
            var k = 1;

            foreach (var carriage in GetAllCarriages())
            {
                if (k < qty)
                {
                    var calculator = TelletraElectricalCarriageCalculator.Create(carriage);
                    var newTelletraCarriage = calculator.CreateNewTelletraCarriage();
                    // Build runs before CalculateExtrusionBumper reads the carriage's sections and
                    // their lengths.
                    newTelletraCarriage.Build();
                    CalculateExtrusionBumper(newTelletraCarriage, quote);
                    k++;
                }
            }
        }

        private static void CalculateExtrusionBumper(NewCarriage newCarriage, BOM quote)
        {
            double starterLength = 0;
            double enderLength = 0;
            double uniqueLength = 0;
            const int secondQuantity = 2;
            const string Extrusion12 = "ELS.SAP.12.{0:NNNDDD}";
            const string Extrusion13 = "ELS.SAP.13.{0:NNNDDD}";
            const string Extrusion11 = "ELS.SAP.11.{0:NNNDDD}";
            const string Extrusion10 = "ELS.SAP.10.{0:NNNDDD}";

            // The section count picks the layout. One section is a unique section. Two are a
            // starter and an ender. Three or more add one pair of ELS.SAP.11 for each adder
            // section. Zero sections add nothing.
            var qty = newCarriage.CarriageSections.Count;

            if (qty < 3)
            {
                switch (qty)
                {
                    case 1:
                        // A unique section is shortened by 3 and gets two ELS.SAP.13.
                        uniqueLength = newCarriage.CarriageSections.FirstOrDefault(x => x.Carriage == NewCarriageSection.CarriageEnum.UNIQUE).GetLength() - 3;
                        quote.AddProduct(2, BOM.Format(Extrusion13, uniqueLength), "", "");
                        return;
                    case 2:
                        // Starter and ender are each shortened by 1.5. Each gets one pair of
                        // ELS.SAP.12 and one pair of ELS.SAP.10. Example: a starter of 100 and an
                        // ender of 80 give 98.5 and 78.5.
                        starterLength = newCarriage.CarriageSections.FirstOrDefault(x => x.Carriage == NewCarriageSection.CarriageEnum.STARTER).GetLength() - 1.5;
                        enderLength = newCarriage.CarriageSections.FirstOrDefault(x => x.Carriage == NewCarriageSection.CarriageEnum.ENDER).GetLength() - 1.5;
                        quote.AddProduct(secondQuantity, BOM.Format(Extrusion12, starterLength), "", "");
                        quote.AddProduct(secondQuantity, BOM.Format(Extrusion10, enderLength), "", "");
                        quote.AddProduct(secondQuantity, BOM.Format(Extrusion10, starterLength), "", "");
                        quote.AddProduct(secondQuantity, BOM.Format(Extrusion12, enderLength), "", "");
                        return;
                }
                return;
            }

            starterLength = newCarriage.CarriageSections.FirstOrDefault(x => x.Carriage == NewCarriageSection.CarriageEnum.STARTER).GetLength() - 1.5;
            enderLength = newCarriage.CarriageSections.FirstOrDefault(x => x.Carriage == NewCarriageSection.CarriageEnum.ENDER).GetLength() - 1.5;
            var adderSections = newCarriage.CarriageSections.Where(x => x.Carriage == NewCarriageSection.CarriageEnum.ADDER).ToList();
            quote.AddProduct(secondQuantity, BOM.Format(Extrusion12, starterLength), "", "");
            quote.AddProduct(secondQuantity, BOM.Format(Extrusion10, enderLength), "", "");
            quote.AddProduct(secondQuantity, BOM.Format(Extrusion10, starterLength), "", "");
            quote.AddProduct(secondQuantity, BOM.Format(Extrusion12, enderLength), "", "");
            foreach (var adderSection in adderSections)
            {
                // Adder sections use their full length with no deduction.
                quote.AddProduct(secondQuantity, BOM.Format(Extrusion11, adderSection.GetLength()), "", "");
            }
        }
    }

    public class TelletraElectricalSystemCarriages : GenericSystemRows
    {
        /// <summary>
        /// The system must implement IRows; otherwise the explicit cast throws before the rows are
        /// passed to the base.
        /// </summary>
        public TelletraElectricalSystemCarriages(GenericSystem SystemTortatia) : base(SystemTortatia, ((IRows)SystemTortatia).GetRows()) { }
    }

}
