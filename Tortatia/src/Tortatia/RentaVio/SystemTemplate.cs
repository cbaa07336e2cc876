/*
 * Builds preset starting configurations for each product line as static factory methods that
 * construct a system, set its options and return it. Several builders are chained: the Telletra
 * mechanical entry points run through the private hooked builder down to
 * CreateTelletraMechanicalBase, the three SafeAisle tiers go through CreateSafeAisleHooked to
 * CreateSafeAisle, and the stationary variants all start from CreateStationary. Extension-based
 * products are built with their own CreateDefault and then handed to a new ExtensionSystem through
 * SetProduct. Within a builder the order matters: Shelving is set before a support is picked from
 * its available list, and rows and options are set before Initialize. Every method works only on
 * local variables, so calls share no state.
 */
using Tortatia.MoSystems.ArtRack;
using Tortatia.MoSystems.Electrical;
using Tortatia.MoSystems.Telletra;
using Tortatia.MoSystems.Pullout;
using Tortatia.MoSystems.SmartGlide;
using Tortatia.MoSystems.Stationary;
using Tortatia.MoSystems.WallMounted;
using Tortatia.Products.BulkNRoll;
using Tortatia.Products.BulkNRollGen2;
using Tortatia.Products.BulkRak;
using Tortatia.Products.Dalmeto.Stationary;
using Tortatia.Products.DryCart;
using Tortatia.Products.FlatFileCabinet;
using Tortatia.Products.GreenRak2;
using Tortatia.Products.GrowNRoll;
using Tortatia.Products.GrowRak;
using Tortatia.Products.HD16MA;
using Tortatia.Products.HiBay;
using Tortatia.Products.HybriaCurve;
using Tortatia.Products.PersonalLocker;
using Tortatia.Products.RackNRoll;
using Tortatia.Products.SafeRAK2;
using Tortatia.Products.SafeRAK60Gen2;
using Tortatia.Products.Shared;
using Carriage = Tortatia.Products.Shared.Carriage;
using Tortatia.Products.SmartSpace;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Factory of preset starting configurations, one per product line; each call returns a new,
    /// independent system object.
    /// </summary>
    public class SystemTemplate
    {
        /// <summary>
        /// Returns the system exactly as its constructor leaves it, with no options set and no
        /// Initialize call.
        /// </summary>
        public static CoreSystem CreateArtRack()
        {
            var system = new ArtRackSystem();
            return system;
        }

        /// <summary>
        /// Delegates to the new-carriage hooked builder, so the plain mechanical preset and that
        /// variant produce the same configuration.
        /// </summary>
        public static TelletraSystem CreateTelletraMechanical()
        {
            return SystemTemplate.CreateTelletraMechanical_NewCarriageHooked();
        }

        public static TelletraSystem CreateTelletraMechanical_NewCarriageHooked()
        {
            // The private hooked builder returns BaseSystem, so the cast keeps the TelletraSystem
            // return type; null means the base builder returned some other type.
            var system = SystemTemplate.CreateTelletraMechanical_Hooked() as TelletraSystem;
            if (system == null)
                return null;
            // Set after the base builder has already called Initialize, so Initialize never sees
            // this flag.
            system.NewTelletraCarriage = true;
            return system;
        }

        /// <summary>
        /// Bottom of the Telletra mechanical chain: the hooked builder starts from this result and
        /// then overrides the shelf support and handle settings.
        /// </summary>
        public static BaseSystem CreateTelletraMechanicalBase()
        {
            var system = new TelletraMechanicalSystem();
            // Carriage length of 3 sections at 36.0 each, for a nominal 108 across; the other two
            // arguments are left at zero.
            system.GeneralOption.CarriageLength.Value = new CarriageLength(3, 36.0f, 0, 0.0f);
            // Half-unit bumper, the same value used by the other SmartShelf carriage presets in
            // this class.
            system.GeneralOption.Bumper.Value = 0.5f;
            system.GeneralOption.Shelving = "SmartShelf";
            system.GeneralOption.WeldedFrames = true;
            system.DefaultOption.Height.Value = 88.0f;
            system.DefaultOption.ShelfDepth.Value = 12.0f;
            system.GeneralOption.Tops.Value = true;
            // Takes the first available support for the shelving chosen just above, so Shelving
            // must be set before this line and the list must not be empty.
            system.DefaultOption.ShelfSupportOption.Value = system.Shelving().GetAvailableShelfSupportOption()[0];
            // Eight tiers at 88.0 height; CreateSafeAisle uses the same shelving with zero tiers
            // at 76.0.
            system.DefaultOption.Tiers = 8;
            system.DefaultOption.ShelfType = "QSC";
            // Dividers start unchecked, but Choice "6" and Count 2 are still stored, so they are
            // ready if the option is later checked.
            system.DefaultOption.DividerOption.Checked = false;
            system.DefaultOption.DividerOption.Choice = "6";
            system.DefaultOption.DividerOption.Count = 2;
            // Sets the handle name directly on HandleOption; the hooked builder sets the same
            // "HSC" name again through HandleCommand.
            system.HandleOption.Value.Name = "HSC";
            system.GeneralOption.CardHolders.Value = true;

            // The row order is significant: one SFF row, five DFM rows, a single 36.0 aisle, then
            // a closing SFF row, for seven carriages in all.
            system.AddCarriages(1, Carriage.Create(RowTypeEnum.SFF));
            system.AddCarriages(5, Carriage.Create(RowTypeEnum.DFM));
            system.ManagerRows.AddAisles(1, 36.0f);
            system.AddCarriages(1, Carriage.Create(RowTypeEnum.SFF));
            // Runs only after every option and row has been set, so it sees the finished
            // configuration.
            system.Initialize();
            return system;
        }

        /// <summary>
        /// Returns the bare ModulArt system from its constructor, with no options set and no
        /// Initialize call.
        /// </summary>
        public static BaseSystem CreateModulArt()
        {
            var system = new Tortatia.MoSystems.ModulArt.ModulArtSystem();
            return system;
        }

        /// <summary>
        /// Returns the bare Pullout system, with no options set and no Initialize call.
        /// </summary>
        public static CoreSystem CreatePullout()
        {
            var system = new PulloutSystem();
            return system;
        }

        /// <summary>
        /// Unlike the carriage-row presets, this adds no carriages or aisles; its layout comes from
        /// the fixed, mobile-A and floor sections built below.
        /// </summary>
        public static BaseSystem CreateSmartGlide()
        {
            var system = new SmartGlideSystem();
            system.GeneralOption.CarriageLength.Value = new CarriageLength(3, 36.0f, 0, 0.0f);
            system.GeneralOption.Shelving = "CabinetStyle";
            system.GeneralOption.WeldedFrames = true;
            system.DefaultOption.Height.Value = 88.0f;
            system.GeneralOption.Tops.Value = true;
            // Fixed sections are 12.0 deep with four 36.0 bays; mobile section A is 15.0 deep with
            // three bays, and the floor is 15.0 deep with four bays.
            system.SectionsFixed.Build(12.0f, new float[] { 36.0f, 36.0f, 36.0f, 36.0f });
            system.SectionsMobileA.Build(15.0f, new float[] { 36.0f, 36.0f, 36.0f });
            // Only mobile section A is built; MobileB is switched off, so no B sections are
            // defined in this preset.
            system.MobileB = false;
            system.Floor.Build(15.0f, new float[] { 36.0f, 36.0f, 36.0f, 36.0f });
            // The floor was built above with four 36.0 bays, and CustomFloor stays off.
            system.CustomFloor = false;

            // As in the mechanical base, this depends on Shelving being "CabinetStyle" by this
            // point.
            system.DefaultOption.ShelfSupportOption.Value = system.Shelving().GetAvailableShelfSupportOption()[0];
            system.DefaultOption.Tiers = 8;
            system.DefaultOption.ShelfType = "QSC";
            system.DefaultOption.DividerOption.Checked = false;
            system.DefaultOption.DividerOption.Choice = "6";
            system.DefaultOption.DividerOption.Count = 2;
            // Initialize runs last, after the sections and shelf options are all set.
            system.Initialize();
            return system;
        }

        /// <summary>
        /// Repeats the SmartGlide preset step for step on a QuadraL system: same sections,
        /// shelving, tiers and dividers, with Initialize at the end.
        /// </summary>
        public static BaseSystem CreateQuadraL()
        {
            var system = new Tortatia.MoSystems.QuadraL.QuadraLSystem();
            system.GeneralOption.CarriageLength.Value = new CarriageLength(3, 36.0f, 0, 0.0f);
            system.GeneralOption.Shelving = "CabinetStyle";
            system.GeneralOption.WeldedFrames = true;
            system.DefaultOption.Height.Value = 88.0f;
            system.GeneralOption.Tops.Value = true;
            system.SectionsFixed.Build(12.0f, new float[] { 36.0f, 36.0f, 36.0f, 36.0f });
            system.SectionsMobileA.Build(15.0f, new float[] { 36.0f, 36.0f, 36.0f });
            system.MobileB = false;
            system.Floor.Build(15.0f, new float[] { 36.0f, 36.0f, 36.0f, 36.0f });
            system.CustomFloor = false;

            // Needs Shelving set to "CabinetStyle" above; the list must contain at least one
            // support, or the index throws.
            system.DefaultOption.ShelfSupportOption.Value = system.Shelving().GetAvailableShelfSupportOption()[0];
            system.DefaultOption.Tiers = 8;
            system.DefaultOption.ShelfType = "QSC";
            system.DefaultOption.DividerOption.Checked = false;
            system.DefaultOption.DividerOption.Choice = "6";
            system.DefaultOption.DividerOption.Count = 2;
            system.Initialize();
            return system;
        }

        /// <summary>
        /// Uses the back-to-back hooked support directly instead of the first available one, and
        /// sets no tiers, shelf type or dividers.
        /// </summary>
        public static BaseSystem CreateRackNRoll16()
        {
            // Object initializers set nested properties on the instances the constructor already
            // created, and Initialize is never called here.
            return new RackNRoll16System
            {
                GeneralOption = { CarriageLength = { Value = new CarriageLength(3, 36.0f, 0, 0.0f) }, Bumper = { Value = 0.5f }, Shelving = "SmartShelf" },
                DefaultOption =
                {
                    Height = { Value = 88.0f },
                    ShelfDepth = { Value = 12.0f },
                    ShelfSupportOption = { Value = ShelfSupportOption.BackToBackHooked() }
                }
            };
        }

        /// <summary>
        /// Same initializer pattern as RackNRoll16, but 50.25 replaces 36.0 in the carriage length,
        /// with GrowRak shelving, 72.0 height and 36.0 depth; Initialize is not called.
        /// </summary>
        public static BaseSystem CreateGrowNRoll16()
        {
            return new GrowNRoll16System
            {
                GeneralOption = { CarriageLength = { Value = new CarriageLength(3, 50.25f, 0, 0.0f) }, Bumper = { Value = 0.5f }, Shelving = "GrowRak" },
                DefaultOption =
                {
                    Height = { Value = 72.0f },
                    ShelfDepth = { Value = 36.0f },
                    ShelfSupportOption = { Value = ShelfSupportOption.GrowRakDefault() }
                },
                HandleColor = { Value = Tortatia.MoMoney.ColorChart.TortatiaGreen.Name }

            };
        }

        /// <summary>
        /// Sets no carriage rows and does not call Initialize before returning.
        /// </summary>
        public static BaseSystem CreateGreenRak()
        {
            var system = new Tortatia.Products.GreenRak2.GreenRakSystem();
            // Three carriage sections at 98.25 each, with a 1.0 bumper, which is wider than the
            // 0.5 used by the shelving presets.
            system.GeneralOption.CarriageLength.Value = new CarriageLength(3, 98.25f, 0, 0.0f);
            system.GeneralOption.Bumper.Value = 1.0f;
            system.GeneralOption.Shelving = "Agriculture4D";
            system.DefaultOption.Height.Value = 96.0f;
            system.DefaultOption.ShelfDepth.Value = 48.0f;

            system.DefaultOption.Tiers = 4;
            // On the top shelf, pots stay off and lighting is switched on.
            system.TopShelfOptions.PotOption.Checked = false;
            system.TopShelfOptions.LightingOption.Checked = true;

            system.DefaultOption.ShelfType = "AGRICULTURE4D.SHELF.CHANNELBEAM";
            // Uses the Agriculture4D support to match the Agriculture4D shelving set above.
            system.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.Agriculture4DDefault();
            // Wire mesh decking is turned on with the "SlopedSupport" choice for the default
            // shelves.
            system.DefaultOption.WireMeshDeckingOption.Checked = true;
            system.DefaultOption.WireMeshDeckingOption.Choice = "SlopedSupport";

            
            system.HandleOption.Value.Color = Tortatia.MoMoney.ColorChart.TortatiaGreen.Name;
            return system;
        }

        /// <summary>
        /// Pairs "BoltedBULKRAK" shelving with a WideSpan4Dv3 channel-beam shelf type and the
        /// Agriculture4D support; Initialize is not called.
        /// </summary>
        public static BaseSystem CreateBulkNRoll()
        {
            var system = new BulkNRollSystem();
            system.GeneralOption.CarriageLength.Value = new CarriageLength(3, 98.25f, 0, 0.0f);
            system.GeneralOption.Bumper.Value = 1.0f;
            system.GeneralOption.Shelving = "BoltedBULKRAK";
            system.DefaultOption.Height.Value = 72.0f;
            system.DefaultOption.ShelfDepth.Value = 48.0f;

            system.DefaultOption.Tiers = 2;
            // Shelf type and support are assigned twice with the same values; the second pair
            // overwrites the first with no change.
            system.DefaultOption.ShelfType = "WideSpan4Dv3.Shelf.ChannelBeam";
            system.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.Agriculture4DDefault();

            system.DefaultOption.ShelfType = "WideSpan4Dv3.Shelf.ChannelBeam";
            system.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.Agriculture4DDefault();
            system.DefaultOption.WireMeshDeckingOption.Checked = true;
            // Wire mesh decking is enabled on both the default shelves and the top shelf.
            system.TopShelfOptions.WireMeshDeckingOption.Checked = true;

            system.HandleOption.Value.Color = Tortatia.MoMoney.ColorChart.TortatiaRed.Name;
            // The system colour is HDGrey while the handle uses TortatiaRed.
            system.ColorOption.System = Tortatia.MoMoney.ColorChart.HDGrey.Name;
            return system;
        }

        /// <summary>
        /// Differs from CreateBulkNRoll only in the system class and in using "Agriculture4D"
        /// shelving; every other value matches.
        /// </summary>
        public static BaseSystem CreateBulkNRollGen2()
        {
            var system = new BulkNRollGen2System();
            system.GeneralOption.CarriageLength.Value = new CarriageLength(3, 98.25f, 0, 0.0f);
            system.GeneralOption.Bumper.Value = 1.0f;
            system.GeneralOption.Shelving = "Agriculture4D";
            system.DefaultOption.Height.Value = 72.0f;
            system.DefaultOption.ShelfDepth.Value = 48.0f;

            system.DefaultOption.Tiers = 2;
            system.DefaultOption.ShelfType = "WideSpan4Dv3.Shelf.ChannelBeam";
            system.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.Agriculture4DDefault();

            system.DefaultOption.ShelfType = "WideSpan4Dv3.Shelf.ChannelBeam";
            system.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.Agriculture4DDefault();
            system.DefaultOption.WireMeshDeckingOption.Checked = true;
            system.TopShelfOptions.WireMeshDeckingOption.Checked = true;

            system.HandleOption.Value.Color = Tortatia.MoMoney.ColorChart.TortatiaRed.Name;
            system.ColorOption.System = Tortatia.MoMoney.ColorChart.HDGrey.Name;
            return system;
        }

        /// <summary>
        /// Returns the concrete HD16MASystem and does not call Initialize.
        /// </summary>
        public static HD16MASystem CreateHD16MA()
        {
            var system = new HD16MASystem();

            // Three lengths are set before any carriages are added, so each carriage added below
            // is built from them.
            system.SetCarriageLengths(new float[] { 50.25f, 50.25f, 50.25f });

            // Only the first carriage is single-faced, followed by three double-faced ones, with
            // one 108.0 aisle after the last.
            system.AddCarriage().IsDoubleFace = false;
            system.AddCarriage().IsDoubleFace = true;
            system.AddCarriage().IsDoubleFace = true;
            system.AddCarriage().IsDoubleFace = true;

            // One 108.0 aisle is added after all four carriages.
            system.AddAisle(108.0f);
            return system;
        }

        /// <summary>
        /// Most-equipped SafeAisle tier; it is the only tier that changes the handle name to "HSA".
        /// </summary>
        public static BaseSystem CreateSafeAisle_Safest()
        {
            // Each SafeAisle tier starts from the hooked electrical base, and returns null if the
            // cast fails.
            var system = SystemTemplate.CreateSafeAisleHooked() as TelletraElectricalSystem;
            if (system == null)
                return null;
            system.NewTelletraCarriage = true;
            system.HandleOption.Value.Name = "HSA";
            // LED guard and people counter on and presence detector off; none of these settings
            // goes through Initialize again.
            system.ElectricalOptionsEx.LEDGuard = true;
            system.ElectricalOptionsEx.PeopleCounter = true;
            system.ElectricalOptionsEx.HumanPresenceDetector = false;
            // Safest turns on the LED guard and people counter and uses no infrared; Basic uses
            // one-side infrared and Intermediate uses both sides.
            system.ElectricalOptionsEx.InfraRed = ElectricalOptionsEx.InfraRedEnum.None;
            // PowerTrack was already false from CreateSafeAisle; it is set again here together
            // with the other tier settings.
            system.ElectricalOptionsEx.PowerTrack = false;
            // Marks the electrical options as changed after the extended options were edited.
            system.ElectricalOptions.Updated = true;
            return (BaseSystem)system;
        }

        /// <summary>
        /// Entry-level tier: no LED guard, a people counter, and infrared on one side. It keeps the
        /// handle from the base and does not set ElectricalOptions.Updated again after these
        /// changes.
        /// </summary>
        public static BaseSystem CreateSafeAisleBasic()
        {
            var system = SystemTemplate.CreateSafeAisleHooked() as TelletraElectricalSystem;
            if (system == null)
                return null;
            system.NewTelletraCarriage = true;
            system.ElectricalOptionsEx.LEDGuard = false;
            system.ElectricalOptionsEx.PeopleCounter = true;
            system.ElectricalOptionsEx.HumanPresenceDetector = false;
            // The infrared choice is the only electrical setting that separates Basic from
            // Intermediate.
            system.ElectricalOptionsEx.InfraRed = ElectricalOptionsEx.InfraRedEnum.OneSide;
            return (BaseSystem)system;
        }

        /// <summary>
        /// Returns the concrete TelletraElectricalSystem rather than BaseSystem, unlike the other
        /// two tiers.
        /// </summary>
        public static TelletraElectricalSystem CreateSafeAisleIntermediate()
        {
            var system = SystemTemplate.CreateSafeAisleHooked() as TelletraElectricalSystem;
            if (system == null)
                return null;
            system.NewTelletraCarriage = true;
            system.ElectricalOptionsEx.LEDGuard = false;
            system.ElectricalOptionsEx.PeopleCounter = true;
            system.ElectricalOptionsEx.HumanPresenceDetector = false;
            system.ElectricalOptionsEx.InfraRed = ElectricalOptionsEx.InfraRedEnum.BothSide;
            return system;
        }

        /// <summary>
        /// Unlike the Gen2 builders, this does not give the product a back-reference to its
        /// ExtensionSystem.
        /// </summary>
        public static CoreSystem CreateSafeRaKv4()
        {
            ExtensionSystem extension = new();
            // Extension-based products are built with their own CreateDefault first and then
            // attached to a new ExtensionSystem wrapper.
            Tortatia.SafeRAK.SafeRAK safeRak = new Tortatia.SafeRAK.SafeRAK();
            // CreateDefault runs before SetProduct, so the wrapper receives a product whose
            // defaults are already in place.
            safeRak.CreateDefault();
            extension.SetProduct(safeRak);
            return extension;
        }

        /// <summary>
        /// Same wrapper pattern as SafeRaKv4, with a default stationary product and no
        /// back-reference.
        /// </summary>
        public static CoreSystem CreateDalmetoStationary()
        {
            ExtensionSystem extension = new();
            StationaryDalmeto dalmeto = new StationaryDalmeto();
            dalmeto.CreateDefault();
            extension.SetProduct(dalmeto);
            return extension;
        }

        /// <summary>
        /// Returns the bare HybriaCurve system from its constructor.
        /// </summary>
        public static CoreSystem CreateHybriaCurve()
        {
            return new HybriaCurveSystem();
        }

        /// <summary>
        /// Manual mechanism with two 36.0 sections; the sections collection replaces whatever the
        /// constructor created.
        /// </summary>
        public static BaseSystem CreateSmartSpaceManual()
        {
            SmartSpaceSystem smartSpaceSystem = new SmartSpaceSystem 
            {
                Mechanism = { Value = SmartSpaceSystem.MechanismEnum.Manual },
                Sections = new GenericCollection<float> { 36.0f, 36.0f }
            };
            return smartSpaceSystem;
        }

        /// <summary>
        /// Sets only the mechanism, so Sections stays at whatever the constructor provides.
        /// </summary>
        public static BaseSystem CreateSmartSpaceMechanical()
        {
            return new SmartSpaceSystem
            {
                Mechanism = { Value = SmartSpaceSystem.MechanismEnum.Mechanical }
            };
        }

        public static BaseSystem CreateStationary4DWideSpan()
        {
            // Stationary variants share one base that is already initialized; changing Shelving
            // afterwards does not run Initialize again.
            var system = CreateStationary();
            system.GeneralOption.Shelving = "4DWideSpan";
            return system;
        }

        /// <summary>
        /// Only Shelving changes from the stationary base, after its Initialize has run.
        /// </summary>
        public static BaseSystem CreateStationaryGalrotor()
        {
            var system = CreateStationary();
            system.GeneralOption.Shelving = "Galrotor";
            return system;
        }

        public static CoreSystem CreateSafeRaKGen2()
        {
            ExtensionSystem extension = new();
            SafeRAKGen2 safeRak = new SafeRAKGen2();
            safeRak.CreateDefault();
            // The Gen2 products also keep a back-reference to their wrapper, and it is set before
            // SetProduct.
            safeRak.ExtensionSystem = extension;
            extension.SetProduct(safeRak);

            return extension;
        }
        /// <summary>
        /// Builds SafeRAK60Gen2 with the same steps as CreateSafeRaKGen2: CreateDefault,
        /// back-reference, then SetProduct.
        /// </summary>
        public static CoreSystem CreateSafeRAK60Gen2()
        {
            ExtensionSystem extension = new();
            SafeRAK60Gen2 safeRak = new();
            safeRak.CreateDefault();
            safeRak.ExtensionSystem = extension;
            extension.SetProduct(safeRak);

            return extension;
        }

        /// <summary>
        /// Cabinet-style variant of the stationary base; all other values stay as CreateStationary
        /// set them.
        /// </summary>
        public static BaseSystem CreateStationaryCabinetStyle()
        {
            var system = CreateStationary();
            system.GeneralOption.Shelving = "CabinetStyle";
            return system;
        }

        public static BaseSystem CreateStationarySmartShelf()
        {
            var system = CreateStationary();
            system.GeneralOption.Shelving = "SmartShelf";
            return system;
        }

        public static BaseSystem CreateStationaryLightDutyRacking()
        {
            var system = CreateStationary();
            system.GeneralOption.Shelving = "GreenRak";
            // The light-duty and agriculture variants are taller at 120.0 and drop the front and
            // end panels.
            system.DefaultOption.Height.Value = 120.0f;
            // Front and end panels are turned off after the base's Initialize has run.
            system.GeneralOption.FrontPanels.Value = false;
            system.GeneralOption.EndPanels.Value = false;
            return system;
        }

        /// <summary>
        /// Matches the light-duty variant except that Shelving is "Agriculture4D".
        /// </summary>
        public static BaseSystem CreateStationary4DAgriculture()
        {
            var system = CreateStationary();
            system.GeneralOption.Shelving = "Agriculture4D";
            system.DefaultOption.Height.Value = 120.0f;
            system.GeneralOption.FrontPanels.Value = false;
            system.GeneralOption.EndPanels.Value = false;
            return system;
        }

        /// <summary>
        /// Calls Initialize straight after construction, without setting any options first.
        /// </summary>
        public static BaseSystem CreateGrowRakSystem()
        {
            GrowRakSystem system = new GrowRakSystem();
            system.Initialize();
            return system;
        }

        public static BaseSystem CreateBulkRakSystem()
        {
            StationaryBulkRakSystem system = new StationaryBulkRakSystem();
            system.Initialize();
            // Anchors and shims are set after Initialize, so Initialize does not see these values.
            system.HasAnchors = true;
            system.HasShims = true;
            return system;
        }

        /// <summary>
        /// Returns a new DryCartSystem with no options set and no Initialize call.
        /// </summary>
        public static DryCartSystem CreateDryCart() => new DryCartSystem();

        /// <summary>
        /// The nested initializer writes Sec1 to Sec3 as 54.0 on the CarriageLength object the
        /// constructor created, rather than assigning a new one. Tops are off, and the shelf
        /// support comes from HiBayShelving's default.
        /// </summary>
        public static StationaryHiBaySystem CreateHiBaySystem() => new StationaryHiBaySystem 
        { 
            DefaultOption = { ShelfType = "HIBAYBACK.SHELF", ShelfSupportOption = { Value = HiBayShelving.DefaultShelfSupport } },
            GeneralOption = { Tops = { Value = false }, CarriageLength = { Value = { Sec1 = 54.0f, Sec2 = 54.0f, Sec3 = 54.0f } } }
        };

        /// <summary>
        /// Returns a new flat file cabinet with constructor defaults.
        /// </summary>
        public static FlatFileCabinetSystem CreateFlatFileCabinet() => new();

        public static PersonalLockerSystem CreateLockersPersonal() 
        {
            // A 24 by 24 by 84 locker with no locker position and a SlopedTop value of 20.
            var system = new PersonalLockerSystem{ Width = 24, Depth = 24, Height = 84, LockerPosition = PersonalLockerSystem.LockerPositionEnum.None, SlopedTop = 20 };
            return system;
        }

        /// <summary>
        /// Extension pattern again: the local named safeRak holds a TBase, which is given defaults
        /// and then attached, with no back-reference.
        /// </summary>
        public static CoreSystem CreateTBase()
        {
            ExtensionSystem extension = new();
            Tortatia.TBase.TBase safeRak = new();
            safeRak.CreateDefault();
            extension.SetProduct(safeRak);

            return extension;
        }

        /// <summary>
        /// Returns the bare wall-mounted system from its constructor.
        /// </summary>
        public static CoreSystem CreateWallMounted()
        {
            return new WallMountedSystem();
        }

        /// <summary>
        /// Runs after the mechanical base has already called Initialize, so these overrides come
        /// after that call.
        /// </summary>
        private static BaseSystem CreateTelletraMechanical_Hooked()
        {
            var system = CreateTelletraMechanicalBase();
            // Replaces the first-available support chosen in the base with the back-to-back hooked
            // support.
            system.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.BackToBackHooked();
            // Handle name, lock pins and colour are applied through HandleCommand on top of the
            // "HSC" handle name already set in the base.
            HandleCommand.GetFrom(system).Value.Name = "HSC";
            // Each line fetches the handle through HandleCommand.GetFrom again; lock pins are
            // turned on and the colour is given as a string code.
            HandleCommand.GetFrom(system).Value.LockPins.Value = true;
            HandleCommand.GetFrom(system).Value.Color = "204.002";
            return system;
        }

        /// <summary>
        /// Electrical counterpart of the mechanical base: same rows, shelving, depth and dividers
        /// on a TelletraElectricalSystem, with no handle name set.
        /// </summary>
        private static BaseSystem CreateSafeAisle()
        {
            var system = new TelletraElectricalSystem();
            system.GeneralOption.CarriageLength.Value = new CarriageLength(3, 36.0f, 0, 0.0f);
            system.GeneralOption.Bumper.Value = 0.5f;
            system.GeneralOption.Shelving = "SmartShelf";
            system.GeneralOption.WeldedFrames = true;
            system.DefaultOption.Height.Value = 76.0f;
            system.DefaultOption.ShelfDepth.Value = 12.0f;
            system.GeneralOption.Tops.Value = true;
            system.DefaultOption.ShelfSupportOption.Value = system.Shelving().GetAvailableShelfSupportOption()[0];
            // Zero tiers here, whereas the mechanical base uses 8; height is 76.0 rather than
            // 88.0.
            system.DefaultOption.Tiers = 0;
            system.DefaultOption.ShelfType = "QSC";
            system.DefaultOption.DividerOption.Checked = false;
            system.DefaultOption.DividerOption.Choice = "6";
            system.DefaultOption.DividerOption.Count = 2;
            system.GeneralOption.CardHolders.Value = true;
            // Updated is set here before the SafeAisle tiers change ElectricalOptionsEx; only the
            // Safest tier sets it again afterwards.
            system.ElectricalOptions.Updated = true;
            system.ElectricalOptionsEx.PowerTrack = false;
            // Same SFF, five DFM, aisle, SFF row sequence as the mechanical base, written with
            // named arguments.
            system.AddCarriages(count: 1, carriage: Carriage.Create(RowTypeEnum.SFF));
            system.AddCarriages(count: 5, carriage: Carriage.Create(RowTypeEnum.DFM));
            system.ManagerRows.AddAisles(1, 36.0f);
            system.AddCarriages(count: 1, carriage: Carriage.Create(RowTypeEnum.SFF));
            // Initialize runs after the rows are added; the hooked builder and the tiers then
            // change options without calling it again.
            system.Initialize();
            return system;
        }

        /// <summary>
        /// Middle layer of the SafeAisle chain, shared by all three tiers.
        /// </summary>
        private static BaseSystem CreateSafeAisleHooked()
        {
            var system = SystemTemplate.CreateSafeAisle() as TelletraElectricalSystem;
            if (system == null)
                return null;
            // Replaces the first-available support chosen in CreateSafeAisle with the back-to-back
            // hooked support.
            system.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.BackToBackHooked();
            // Master control is PIN_LCD and secondary control is LCD; no tier changes either
            // control.
            system.ElectricalOptionsEx.MasterControl = ElectricalOptionsEx.ControlEnum.PIN_LCD;
            system.ElectricalOptionsEx.SecondaryControl = ElectricalOptionsEx.ControlEnum.LCD;
            return (BaseSystem)system;
        }

        /// <summary>
        /// Returns the concrete FixedUnitSystem so that callers can reach its specific members;
        /// every stationary variant starts here.
        /// </summary>
        private static FixedUnitSystem CreateStationary()
        {
            var system = new FixedUnitSystem();
            system.GeneralOption.CarriageLength.Value = new CarriageLength(3, 36.0f, 0, 0.0f);
            system.GeneralOption.Bumper.Value = 0.0f;
            system.GeneralOption.Shelving = "SmartShelf";
            system.GeneralOption.WeldedFrames = true;
            system.DefaultOption.Height.Value = 76.0f;
            // Stationary base uses a single SFF row, no bumper, no tops, and a 10.0 shelf depth.
            system.DefaultOption.ShelfDepth.Value = 10.0f;
            system.GeneralOption.Tops.Value = false;
            // Levelers are enabled for all stationary variants.
            system.Levelers = true;

            // Uses the hooked support directly instead of picking the first available, so it does
            // not depend on the shelving's list.
            system.DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.BackToBackHooked();
            system.DefaultOption.Tiers = 0;
            // Shelf type "QS" here, where the carriage presets use "QSC".
            system.DefaultOption.ShelfType = "QS";
            system.GeneralOption.CardHolders.Value = true;
            system.AddCarriages(count: 1, carriage: Carriage.Create(RowTypeEnum.SFF));
            // Initialize runs here, before any variant changes Shelving, height or panels.
            system.Initialize();
            return system;
        }
    }
}
