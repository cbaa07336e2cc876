/*
 * Derives and checks the electrical settings of a mobile system from its ElectricalOptionsEx. It
 * flags master and secondary carriages per electrical module, counts units and amperage, copies
 * values over from the ElectricalOptions object, and runs a series of checks that report through
 * MessageManager. Validate calls each check in turn. The checks add errors or warnings, and the
 * only state they change is ValidateLEDGuard's record of whether its warning was shown. Most
 * methods dereference the options from ElectricalOptionsCommand.GetElectricalOptions, so they
 * expect a system that has them, though GetMinimumBumper returns 0 when none exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using static Foundation.UnitSystem;
using Tortatia.MoClient;
using Tortatia.MoSystems.Core;
using Tortatia.MoSystems.Telletra;
using Tortatia.Products.Shared;
using Utils.Core;
using Utility = Utils.Core.Utility;

namespace Tortatia.MoSystems.Electrical
{
    public class ElectricalSystemCommand
    {
        #region Public Methods

        /// <summary>
        /// Reads the master side from the options, then per module flags every carriage of the
        /// first mobile row as master and all others as secondary. GetMasterCount and
        /// GetSecondaryCount later read these flags.
        /// </summary>
        public static void ConfigureMasterSecondary(BaseSystem system)
        {
            bool masterLeft = ElectricalOptionsCommand.GetElectricalOptions(system).MasterLeft;

            GenericCollection<ElectricalModuleDescription> telletraModules = ElectricalModuleCommand.GetElectricalModules(system, masterLeft);

            foreach (ElectricalModuleDescription telletraModule in telletraModules)
            {
                ConfigureMasterSecondary(system, telletraModule, masterLeft);
            }
        }

        /// <summary>
        /// Passes the list to Utility.FilterMin with the minimum from GetMinimumBumper, which is
        /// 0.75, or 1.25 for Intermediate and Advanced.
        /// </summary>
        public static List<float> FilterBumpers(BaseSystem system, List<float> bumpers)
        {
            float MinimumBumper = ElectricalSystemCommand.GetMinimumBumper(system);

            return Utility.FilterMin(bumpers, MinimumBumper);
        }

        /// <summary>
        /// ElectricalMotor derives the amperage from the carriage length in feet and the number of
        /// mobile rows. ValidateNeededFixed acts only on results of 15 and 30.
        /// </summary>
        public static int GetAmperage(BaseSystem system)
        {
            return ElectricalMotor.GetAmperage(system.GetCarriageLengthFeet(), system.ManagerRows.GetRows(RowFilterEnum.MOBILE).Count);
        }

        /// <summary>
        /// Each master carriage is weighted twice, so 2 masters and 5 secondaries give 5 + 2 × 2 =
        /// 9.
        /// </summary>
        public static int GetElectricalSide(BaseSystem system)
        {
            int SecondaryCount = ElectricalSystemCommand.GetSecondaryCount(system);
            int MasterCount = 2 * ElectricalSystemCommand.GetMasterCount(system);

            return SecondaryCount + MasterCount;
        }

        /// <summary>
        /// Each mobile carriage is counted once, either as master or as secondary, so this equals
        /// the number of mobile carriages.
        /// </summary>
        public static int GetElectricUnitCount(BaseSystem system)
        {
            return ElectricalSystemCommand.GetMasterCount(system) + ElectricalSystemCommand.GetSecondaryCount(system);
        }

        /// <summary>
        /// Relies on IsMaster as set by ConfigureMasterSecondary, so the count reflects the flags
        /// from the last time that ran.
        /// </summary>
        public static int GetMasterCount(BaseSystem system)
        {
            int count = 0;

            foreach (Carriage carriage in system.GetAllMobileCarriages())
            {
                count += carriage.IsMaster ? 1 : 0;
            }

            return count;
        }

        public static int GetSecondaryCount(BaseSystem system)
        {
            int count = 0;

            foreach (Carriage carriage in system.GetAllMobileCarriages())
            {
                count += !carriage.IsMaster ? 1 : 0;
            }

            return count;
        }

        /// <summary>
        /// True only with PowerTrack on, and only for a non-mobile carriage in the first row of a
        /// module's group carriages. Options and modules are fetched before the PowerTrack check,
        /// so a system without options throws here.
        /// </summary>
        public static bool IsFixedMinimum15(Carriage carriage)
        {
            ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(carriage.System);
            GenericCollection<ElectricalModuleDescription> telletraModules = ElectricalModuleCommand.GetElectricalModules(carriage.System, options.MasterLeft);

            if (!options.PowerTrack || carriage.IsMobile)
            {
                return false;
            }

            foreach (ElectricalModuleDescription telletraModule in telletraModules)
            {
                Row firstRow = telletraModule.GetGroupCarriages().First;

                if (firstRow != null)
                {
                    foreach (Carriage Carriage in firstRow.Carriages)
                    {
                        if (Carriage == carriage)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Works in two phases. First, while the ElectricalOptions object is not marked Updated,
        /// its values are copied into the Ex options: person-counter entry sensors become
        /// PeopleCounter, and wide aisles become the 60 to 80 scissor arm, otherwise 0 to 60. The
        /// flag is then set so later calls skip this step. Second, a known security level overrides
        /// LED guard, infrared and people counter. Both options objects must exist.
        /// </summary>
        public static void Update(BaseSystem system)
        {
            ElectricalOptions Options = ElectricalOptionsCommand.GetElectricalOptionsOld(system);
            ElectricalOptionsEx OptionsEx = ElectricalOptionsCommand.GetElectricalOptions(system);

            if (!Options.Updated)
            {
                OptionsEx.HumanPresenceDetector = Options.HumanDetector;
                OptionsEx.LEDGuard = Options.LEDGuard;
                OptionsEx.OverHeadLight = Options.OverheadLighting;
                OptionsEx.PeopleCounter = Options.EntrySensors == ElectricalOptions.EntrySensorsEnum.PersonCounter;
                OptionsEx.PowerTrack = Options.SmartTrack;
                OptionsEx.Ratchet = Options.Ratchet;
                OptionsEx.ScissorArm = Options.WideAisles ? ElectricalOptionsEx.ScissorArmEnum.Size_60to80 : ElectricalOptionsEx.ScissorArmEnum.Size_0to60;
                OptionsEx.UPS = Options.UPS;
                Options.Updated = true;
            }

            // PowerTrack is cleared on every call, whatever the copied or stored value was.
            OptionsEx.PowerTrack = false;

            if (OptionsEx.SecurityLevel == ElectricalOptionsEx.SecurityLevelEnum.Unkown)
            {
                return;
            }

            // Each level sets a fixed combination: Basic means one-side infrared, Intermediate
            // both sides, and Advanced LED guard with no infrared. All three turn the people
            // counter on.
            switch (OptionsEx.SecurityLevel)
            {
                case ElectricalOptionsEx.SecurityLevelEnum.Basic:
                    OptionsEx.LEDGuard = false;
                    OptionsEx.InfraRed = ElectricalOptionsEx.InfraRedEnum.OneSide;
                    OptionsEx.PeopleCounter = true;
                    break;
                case ElectricalOptionsEx.SecurityLevelEnum.Intermediate:
                    OptionsEx.LEDGuard = false;
                    OptionsEx.InfraRed = ElectricalOptionsEx.InfraRedEnum.BothSide;
                    OptionsEx.PeopleCounter = true;
                    break;
                case ElectricalOptionsEx.SecurityLevelEnum.Advanced:
                    OptionsEx.LEDGuard = true;
                    OptionsEx.InfraRed = ElectricalOptionsEx.InfraRedEnum.None;
                    OptionsEx.PeopleCounter = true;
                    break;
            }
        }

        /// <summary>
        /// Fills in a security level only while it is still Unkown, inferring it from the current
        /// options: LED guard gives Advanced, two-side infrared gives Intermediate, and anything
        /// else gives Basic. This inverts the mapping Update applies.
        /// </summary>
        public static void UpdateSecurityLevel(ElectricalOptionsProperty options)
        {
            if (options.SecurityLevel.Value != ElectricalOptionsEx.SecurityLevelEnum.Unkown)
            {
                return;
            }

            if (options.LEDGuard.Value)
            {
                options.SecurityLevel.Value = ElectricalOptionsEx.SecurityLevelEnum.Advanced;
            }
            else if (options.InfraRed.Value == ElectricalOptionsEx.InfraRedEnum.BothSide)
            {
                options.SecurityLevel.Value = ElectricalOptionsEx.SecurityLevelEnum.Intermediate;
            }
            else
            {
                options.SecurityLevel.Value = ElectricalOptionsEx.SecurityLevelEnum.Basic;
            }
        }

        /// <summary>
        /// All checks always run in this order, each adding its own messages, so one system can
        /// collect several errors at once.
        /// </summary>
        public static void Validate(BaseSystem system)
        {
            ElectricalSystemCommand.ValidatePowerTrack(system);
            ElectricalSystemCommand.ValidateCarriageLength(system);
            ElectricalSystemCommand.ValidateMaxMobileCount(system);
            ElectricalSystemCommand.ValidateMaxAisleWidth(system);
            ElectricalSystemCommand.ValidateNeededFixed(system);
            ElectricalSystemCommand.ValidateClosurePanels(system);
            ElectricalSystemCommand.ValidateLEDGuard(system);
            ElectricalSystemCommand.ValidateGreenRak(system);
            ElectricalSystemCommand.ValidateFixedOnFloor(system);
        }

        /// <summary>
        /// Adds one error when LED guard is on and any carriage is fixed on the floor.
        /// </summary>
        private static void ValidateFixedOnFloor(BaseSystem system)
        {
            if (!LEDGuard.HasOption(system))
            {
                return;
            }

            if (system.GetAllCarriages().Any(x => x.IsFixedOnFloor == true))
            {
                MessageManager.Instance.AddError(Globalization.GetText("Carriages fixed on floor are not compatible with LED Guard Technology™")); ;
            }
        }

        /// <summary>
        /// Compares each carriage of every row with the maximum of the system's length range,
        /// passing false, and adds one error per carriage over it. Several long carriages therefore
        /// repeat the message.
        /// </summary>
        public static void ValidateCarriageLength(BaseSystem system)
        {
            foreach (Row row in ((IRows)system).GetRows())
            {
                foreach (Carriage carriage in row.Carriages)
                {
                    if (carriage.CarriageLength.Value.Length > system.GetCarriageLengthRange(false).Maximum)
                    {
                        MessageManager.Instance.AddError(Globalization.GetText("TelletraElectrical.CarriageTooLong"));
                    }
                }
            }
        }

        /// <summary>
        /// Only a warning, raised when closing partitions exist and the people counter is on.
        /// </summary>
        public static void ValidateClosurePanels(BaseSystem system)
        {
            ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);

            if (!system.GeneralOption.ClosingPartitions.Exists || !options.PeopleCounter)
            {
                return;
            }

            MessageManager.Instance.AddWarning("Steel closure panels must be made in two pieces if with counters/entry sensors");
        }

        /// <summary>
        /// With client LED guard access and the option on, the warning is added on every run,
        /// passing true the first time and false afterwards, and ShownWarningLEDGuard records that
        /// first showing. With the option off the flag is reset, so enabling it again counts as a
        /// first showing. An empty system is skipped. Otherwise both the first and last carriages
        /// must be fixed, or an error is added.
        /// </summary>
        public static void ValidateLEDGuard(BaseSystem system)
        {
            if (MoClientAccess.HasLEDGuard() && LEDGuard.HasOption(system))
            {
                ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);
                string message = Globalization.GetText("Please note that the LED Guard Technology™ is under R&D review and lead times may be impacted.");

                if (options.ShownWarningLEDGuard)
                {
                    MessageManager.Instance.AddWarning(message, false);
                }
                else
                {
                    MessageManager.Instance.AddWarning(message, true);
                    options.ShownWarningLEDGuard = true;
                }
            }

            if (!LEDGuard.HasOption(system))
            {
                ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);

                if (options != null)
                {
                    options.ShownWarningLEDGuard = false;
                }

                return;
            }

            GenericCollection<Carriage> carriages = new GenericCollection<Carriage>();

            carriages.AddRange(system.GetAllCarriages());

            if (carriages.Count == 0)
            {
                return;
            }

            if (!ElectricalSystemCommand.IsFixeOnCarriage(carriages.First) || !ElectricalSystemCommand.IsFixeOnCarriage(carriages.Last))
            {
                MessageManager.Instance.AddError(Globalization.GetText("SafeAisle® needs fixed carriages on both sides of the system"));
            }
        }

        /// <summary>
        /// With PowerTrack, each module's limit comes from ElectricalAisle based on its narrowest
        /// carriage, and every aisle over that limit gets its own error showing both widths.
        /// Without PowerTrack, only the widest aisle is checked against the upper bound in the
        /// chosen scissor arm's label. For Size_60to80 an aisle of 72 passes and an aisle of 84
        /// fails.
        /// </summary>
        public static void ValidateMaxAisleWidth(BaseSystem system)
        {
            float MaxAisleWidth = 0f;
            ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);

            if (options.PowerTrack)
            {
                GenericCollection<ElectricalModuleDescription> telletraModules = ElectricalModuleCommand.GetElectricalModules(system, options.MasterLeft);

                foreach (ElectricalModuleDescription telletraModule in telletraModules)
                {
                    MaxAisleWidth = ElectricalAisle.Instance.GetMaxAisleWidth(telletraModule.GetMinCarriageWidth());

                    foreach (Row aisle in telletraModule.GetAisles())
                    {
                        if (aisle.Width > MaxAisleWidth)
                        {
                            MessageManager.Instance.AddError(string.Format(Globalization.GetText("TelletraElectrical.MaxAisleLimit"), Measure.Format(aisle.Width), Measure.Format(MaxAisleWidth)));
                        }
                    }
                }
            }
            else
            {
                MaxAisleWidth = system.WidestAisle();

                if (((options.ScissorArm == ElectricalOptionsEx.ScissorArmEnum.Size_0to60) && MaxAisleWidth > 60f) ||
                    (options.ScissorArm == ElectricalOptionsEx.ScissorArmEnum.Size_60to80 && MaxAisleWidth > 80f) ||
                    (options.ScissorArm == ElectricalOptionsEx.ScissorArmEnum.Size_80to96 && MaxAisleWidth > 96f))
                {
                    MessageManager.Instance.AddError(Globalization.GetText("Aisles are too wide for the electrical system"));
                }
            }
        }

        /// <summary>
        /// Adds one error for each module whose count of mobile rows exceeds that module's own
        /// maximum.
        /// </summary>
        public static void ValidateMaxMobileCount(BaseSystem system)
        {
            ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);
            GenericCollection<ElectricalModuleDescription> telletraModules = ElectricalModuleCommand.GetElectricalModules(system, options.MasterLeft);

            foreach (ElectricalModuleDescription telletraModule in telletraModules)
            {
                if (telletraModule.GetMobiles().Count > telletraModule.GetMaxMobileCount())
                {
                    MessageManager.Instance.AddError(string.Format(Globalization.GetText("TelletraElectrical.CannotAttachXMobiles"), telletraModule.GetMaxMobileCount()));
                }
            }
        }

        /// <summary>
        /// Runs only with PowerTrack. Carriages are reversed when power is not on the left, so
        /// First is always the carriage on the power side. 15 A needs that carriage fixed, 30 A
        /// needs both end carriages fixed, and other amperages are not checked.
        /// </summary>
        public static void ValidateNeededFixed(BaseSystem system)
        {
            if (!PowerTrack.HasOption(system))
            {
                return;
            }

            int Amperage = ElectricalSystemCommand.GetAmperage(system);

            GenericCollection<Carriage> carriages = new GenericCollection<Carriage>();

            carriages.AddRange(system.GetAllCarriages());

            if (!PowerBox.IsPowerLeft(system))
            {
                carriages.Reverse();
            }

            switch (Amperage)
            {
                case 15:
                    if (!ElectricalSystemCommand.IsFixeOnCarriage(carriages.First))
                    {
                        MessageManager.Instance.AddError(Globalization.GetText("PowerTrack/15A needs a fixed carriage on the side of the power source"));
                    }

                    break;
                case 30:
                    if (!ElectricalSystemCommand.IsFixeOnCarriage(carriages.First) ||
                        !ElectricalSystemCommand.IsFixeOnCarriage(carriages.Last))
                    {
                        MessageManager.Instance.AddError(Globalization.GetText("PowerTrack/30A needs fixed carriages on both sides of the system"));
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds this error whenever the PowerTrack option is on. Null options throw here.
        /// </summary>
        public static void ValidatePowerTrack(BaseSystem system)
        {
            ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);


            if (options.PowerTrack)
            {
                MessageManager.Instance.AddError("Hinged Panels are required with the PowerTrack option");
            }
        }

        /// <summary>
        /// Null options give 0. Basic and any unlisted level, including Unkown, give 0.75, while
        /// Intermediate and Advanced give 1.25.
        /// </summary>
        public static float GetMinimumBumper(BaseSystem system)
        {
            ElectricalOptionsEx electricalOptions = ElectricalOptionsCommand.GetElectricalOptions(system);

            if (electricalOptions == null)
            {
                return 0f;
            }

            switch (electricalOptions.SecurityLevel)
            {
                case ElectricalOptionsEx.SecurityLevelEnum.Basic:
                    return 0.75f;
                case ElectricalOptionsEx.SecurityLevelEnum.Intermediate:
                    return 1.25f;
                case ElectricalOptionsEx.SecurityLevelEnum.Advanced:
                    return 1.25f;
                default:
                    return 0.75f;
            }
        }

        /// <summary>
        /// Rejects LED guard on shelving named GreenRak, which matches GetSecurityLevelChoices
        /// hiding Advanced for that shelving.
        /// </summary>
        private static void ValidateGreenRak(BaseSystem system)
        { 
            if (!LEDGuard.HasOption(system))
            {
                return;
            }

            if (system.Shelving().GetName() != "GreenRak")
            {
                return;
            }

            MessageManager.Instance.AddError(Globalization.GetText("LED Guard Technology™ cannot be used with GROWRAK shelving"));
        }        
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Passes true for the row equal to mobiles.First and false for every other mobile row of
        /// the module.
        /// </summary>
        private static void ConfigureMasterSecondary(BaseSystem system, ElectricalModuleDescription module, bool isLeft)
        {
            GenericCollection<Row> mobiles = module.GetMobiles();

            foreach (Row row in mobiles)
            {
                ConfigureMasterSecondary(system, row, row == mobiles.First);
            }
        }

        /// <summary>
        /// Overwrites IsMaster on every carriage of the row with the same value.
        /// </summary>
        private static void ConfigureMasterSecondary(BaseSystem System, Row row, bool master)
        {
            foreach (Carriage item in row.Carriages)
            {
                item.IsMaster = master;
            }
        }

        /// <summary>
        /// A carriage counts as fixed only when it is neither mobile nor fixed on the floor, so
        /// floor-fixed carriages fail the end-carriage checks.
        /// </summary>
        private static bool IsFixeOnCarriage(Carriage carriage)
        {
            return !carriage.IsMobile && !carriage.IsFixedOnFloor;
        }

        #endregion Private Methods
    }
}
