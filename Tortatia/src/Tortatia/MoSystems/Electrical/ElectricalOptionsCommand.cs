/*
 * Static helpers that read and edit the electrical options of a system. They copy option sets,
 * build the label tables a property editor offers for each option, reset dependent values when the
 * electrical system type changes, and assign keypad styles to carriages. Options come from
 * GetElectricalOptions, which yields null for any system that is not a TelletraElectricalSystem,
 * so InstallKeyPads(system) throws unless the system has options. Keypad installation runs
 * top-down: every carriage is cleared, then each electrical module from ElectricalModuleCommand
 * gives its first mobile row the master style and later rows the secondary style.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Tortatia.MoSystems.Core;
using Tortatia.Products.Shared;
using static Tortatia.Products.Shared.Handle;
using Utils.Core;
using Utils.Data;

namespace Tortatia.MoSystems.Electrical
{
    public class ElectricalOptionsCommand
    {
        #region Public Methods

        /// <summary>
        /// Copies the listed option fields one by one, and a null on either side makes the call do
        /// nothing. LEDGuard, SecurityLevel and ShownWarningLEDGuard are not among the copied
        /// fields, so they keep the destination's values.
        /// </summary>
        public static void Copy(ElectricalOptionsEx destination, ElectricalOptionsEx source)
        {
            if (destination == null)
            {
                return;
            }

            if (source == null)
            {
                return;
            }

            destination.PowerPos = source.PowerPos;
            destination.MasterLeft = source.MasterLeft;
            destination.MasterControl = source.MasterControl;
            destination.SecondaryControl = source.SecondaryControl;
            destination.InfraRed = source.InfraRed;
            destination.PeopleCounter = source.PeopleCounter;
            destination.HumanPresenceDetector = source.HumanPresenceDetector;
            destination.ScissorArm = source.ScissorArm;
            destination.PowerTrack = source.PowerTrack;
            destination.Ratchet = source.Ratchet;
            destination.UPS = source.UPS;
            destination.FloorLockingPin = source.FloorLockingPin;
            destination.MechanicalFloorLockingDevice = source.MechanicalFloorLockingDevice;
            destination.AlarmInterface = source.AlarmInterface;
            destination.OverHeadLight = source.OverHeadLight;
        }

        /// <summary>
        /// With isMaster true the result holds only PIN_LCD, and with false it holds PIN_LCD and
        /// LCD. Each entry pairs an image resource path with its display text, and the TouchScreen,
        /// Standard and None branches add an entry only when the chosen list contains that value.
        /// </summary>
        public static Dictionary<ElectricalOptionsEx.ControlEnum, PropertyChoice> GetControlChoices(ElectricalOptionsEx.ControlEnum masterControl, bool isMaster)
        {
            Dictionary<ElectricalOptionsEx.ControlEnum, PropertyChoice> choices = new Dictionary<ElectricalOptionsEx.ControlEnum, PropertyChoice>();

            List<ElectricalOptionsEx.ControlEnum> available = isMaster ? ElectricalOptionsCommand.GetMasterControlChoices() : ElectricalOptionsCommand.GetSecondaryControlChoices();

            if (available.Contains(ElectricalOptionsEx.ControlEnum.PIN_LCD))
            {
                choices.Add(ElectricalOptionsEx.ControlEnum.PIN_LCD, new PropertyChoice(@"Tortatia/Resources/Electrical/EL-LCDPIN.png", @"PIN-Code Control With LCD Display"));
            }

            if (available.Contains(ElectricalOptionsEx.ControlEnum.TouchScreen))
            {
                choices.Add(ElectricalOptionsEx.ControlEnum.TouchScreen, new PropertyChoice(@"Tortatia/Resources/Electrical/EL-TOUCHSCREEN.png", @"Touchscreen Control"));
            }

            if (available.Contains(ElectricalOptionsEx.ControlEnum.LCD))
            {
                choices.Add(ElectricalOptionsEx.ControlEnum.LCD, new PropertyChoice(@"Tortatia/Resources/Electrical/EL-LCD.png", @"Control With LCD Display"));
            }

            if (available.Contains(ElectricalOptionsEx.ControlEnum.Standard))
            {
                choices.Add(ElectricalOptionsEx.ControlEnum.Standard, new PropertyChoice(@"Tortatia/Resources/Electrical/EL-STD.png", @"Standard Control"));
            }

            if (available.Contains(ElectricalOptionsEx.ControlEnum.None))
            {
                choices.Add(ElectricalOptionsEx.ControlEnum.None, new PropertyChoice(@"Tortatia/Resources/None.png", @"None"));
            }

            return choices;
        }

        /// <summary>
        /// Looks the choice up in the secondary control table, so only PIN_LCD and LCD return text,
        /// and any other value returns an empty string.
        /// </summary>
        public static string GetDescription(ElectricalOptionsEx.ControlEnum masterControl, ElectricalOptionsEx.ControlEnum choice)
        {
            Dictionary<ElectricalOptionsEx.ControlEnum, PropertyChoice> choices = GetControlChoices(masterControl, false);

            if (!choices.ContainsKey(choice))
            {
                return "";
            }

            return choices[choice].Text;
        }

        /// <summary>
        /// Uses its own fixed table rather than GetInfraRedChoices, so None has text whatever the
        /// LED guard state. A value outside the enum gives an empty string.
        /// </summary>
        public static string GetDescription(ElectricalOptionsEx.InfraRedEnum choice)
        {
            Dictionary<ElectricalOptionsEx.InfraRedEnum, string> infrarouge = new Dictionary<ElectricalOptionsEx.InfraRedEnum, string>
            {
                { ElectricalOptionsEx.InfraRedEnum.None, "None" },
                { ElectricalOptionsEx.InfraRedEnum.OneSide, "One Side" },
                { ElectricalOptionsEx.InfraRedEnum.BothSide, "Both Sides" }
            };

            if (!infrarouge.ContainsKey(choice))
            {
                return "";
            }

            return infrarouge[choice];
        }

        /// <summary>
        /// A value outside the table, such as an integer cast to the enum, maps to an empty string
        /// instead of throwing KeyNotFoundException.
        /// </summary>
        public static string GetDescription(ElectricalOptionsEx.PowerPosEnum choice)
        {
            var choices = ElectricalOptionsCommand.GetPowerPosChoices();

            if (!choices.ContainsKey(choice))
            {
                return "";
            }

            return choices[choice];
        }

        /// <summary>
        /// Scissor-arm values missing from GetScissorArmChoices map to an empty string in the same
        /// way.
        /// </summary>
        public static string GetDescription(ElectricalOptionsEx.ScissorArmEnum choice)
        {
            var choices = ElectricalOptionsCommand.GetScissorArmChoices();

            if (!choices.ContainsKey(choice))
            {
                return "";
            }

            return choices[choice];
        }

        /// <summary>
        /// Only a TelletraElectricalSystem carries options; any other system or null gives null, and
        /// callers that dereference the result will throw.
        /// </summary>
        public static ElectricalOptionsEx GetElectricalOptions(BaseSystem system)
        {
            if (system == null)
            {
                return null;
            }

            else if (system is Telletra.TelletraElectricalSystem)
            {
                return ((Telletra.TelletraElectricalSystem)system).ElectricalOptionsEx;
            }

            return null;
        }

        /// <summary>
        /// Returns the ElectricalOptions object rather than ElectricalOptionsEx, under the same
        /// null rules as GetElectricalOptions. ElectricalSystemCommand.Update copies its values
        /// into the Ex options once.
        /// </summary>
        public static ElectricalOptions GetElectricalOptionsOld(BaseSystem system)
        {
            if (system == null)
            {
                return null;
            }

            else if (system is Telletra.TelletraElectricalSystem)
            {
                return ((Telletra.TelletraElectricalSystem)system).ElectricalOptions;
            }

            return null;
        }

        /// <summary>
        /// The two modes are exclusive. With LED guard only None is offered; without it None is
        /// absent and one side or both sides must be picked. UpdateProperties enforces the same
        /// pairing on the property values.
        /// </summary>
        public static Dictionary<ElectricalOptionsEx.InfraRedEnum, string> GetInfraRedChoices(bool ledguard)
        {
            Dictionary<ElectricalOptionsEx.InfraRedEnum, string> choices = new Dictionary<ElectricalOptionsEx.InfraRedEnum, string>();

            if (ledguard)
            {
                choices.Add(ElectricalOptionsEx.InfraRedEnum.None, "None");
            }
            else
            {
                choices.Add(ElectricalOptionsEx.InfraRedEnum.OneSide, "One Side");
                choices.Add(ElectricalOptionsEx.InfraRedEnum.BothSide, "Both Sides");
            }

            return choices;
        }

        public static Dictionary<ElectricalOptionsEx.PowerPosEnum, string> GetPowerPosChoices()
        {
            return new Dictionary<ElectricalOptionsEx.PowerPosEnum, string>
            {
                { ElectricalOptionsEx.PowerPosEnum.Left, "Power Outlet to the Left" },
                { ElectricalOptionsEx.PowerPosEnum.Right, "Power Outlet to the Right" }
            };
        }

        public static Dictionary<ElectricalOptionsEx.ScissorArmEnum, string> GetScissorArmChoices()
        {
            return new Dictionary<ElectricalOptionsEx.ScissorArmEnum, string>
            {
                { ElectricalOptionsEx.ScissorArmEnum.Size_0to60, "0\" To 60\" Aisle" },
                { ElectricalOptionsEx.ScissorArmEnum.Size_60to80, "60\" To 80\" Aisle" },
                { ElectricalOptionsEx.ScissorArmEnum.Size_80to96, "80\" To 96\" Aisle" }
            };
        }

        /// <summary>
        /// Basic and Intermediate are always offered. Advanced is added only when the client has
        /// the menu access, the shelving is not named GreenRak and the client has LED guard. The
        /// system argument is read only in that branch, so a null system throws only when that
        /// access is granted.
        /// </summary>
        public static Dictionary<ElectricalOptionsEx.SecurityLevelEnum, string> GetSecurityLevelChoices(BaseSystem system)
        {
            if (MoClient.MoClientAccess.HasMenuProductMobileSafeAisleSafest())
            {
                Dictionary<ElectricalOptionsEx.SecurityLevelEnum, string> securityOptions = new Dictionary<ElectricalOptionsEx.SecurityLevelEnum, string>
                {
                    { ElectricalOptionsEx.SecurityLevelEnum.Basic, "Basic Safety" },
                    { ElectricalOptionsEx.SecurityLevelEnum.Intermediate, "Intermediate Safety" },
                };

                if (system.Shelving().GetName() != "GreenRak" && MoClient.MoClientAccess.HasLEDGuard())
                {
                    securityOptions.Add(ElectricalOptionsEx.SecurityLevelEnum.Advanced, "Safest Safety");
                }

                return securityOptions;
            }

            return new Dictionary<ElectricalOptionsEx.SecurityLevelEnum, string>
            {
                { ElectricalOptionsEx.SecurityLevelEnum.Basic, "Basic Safety" },
                { ElectricalOptionsEx.SecurityLevelEnum.Intermediate, "Intermediate Safety" },
            };
        }

        /// <summary>
        /// True exactly when GetElectricalOptions finds options, that is, for a non-null
        /// TelletraElectricalSystem.
        /// </summary>
        public static bool HasElectricalOptions(BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions(system) != null;
        }

        /// <summary>
        /// Clears both panels of every carriage before reinstalling, so any carriage not reached by
        /// a module row ends up with no keypad. The options are dereferenced at once, so a system
        /// without options throws here.
        /// </summary>
        public static void InstallKeyPads(BaseSystem system)
        {
            ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);

            KeyPadStyle master = ElectricalOptionsCommand.GetKeyPadStyle(options.MasterControl);
            KeyPadStyle secondary = ElectricalOptionsCommand.GetKeyPadStyle(options.SecondaryControl);

            foreach (Carriage carriage in system.GetAllCarriages())
            {
                carriage.FrontPanel.Handle.KeyPad = KeyPadStyle.None;
                carriage.BackPanel.Handle.KeyPad = KeyPadStyle.None;
            }

            ElectricalOptionsCommand.InstallKeyPads(system, master, secondary, options.MasterLeft);
        }

        /// <summary>
        /// This overload takes explicit styles and does not clear existing keypads first, so
        /// carriages outside the module rows keep whatever they had.
        /// </summary>
        public static void InstallKeyPads(BaseSystem System, KeyPadStyle Master, KeyPadStyle Slave, bool IsMasterLeft)
        {
            GenericCollection<ElectricalModuleDescription> telletraModules = ElectricalModuleCommand.GetElectricalModules(System, IsMasterLeft);

            foreach (ElectricalModuleDescription telletraModule in telletraModules)
            {
                ElectricalOptionsCommand.InstallKeyPads(System, telletraModule, Master, Slave);
            }
        }

        /// <summary>
        /// Thirty feet itself counts as needing a ratchet, and anything shorter does not.
        /// </summary>
        public static bool IsRatchetNeeded(BaseSystem System)
        {
            return System.GetCarriageLengthFeet() >= 30;
        }

        /// <summary>
        /// The back panel gets the same keypad only when dual access is on. Otherwise it is set to
        /// None, so running again with dual access off removes an earlier back keypad.
        /// </summary>
        public static void SetCarriageKeyPad(BaseSystem system, Carriage carriage, KeyPadStyle KeyPad)
        {
            if (carriage == null)
            {
                return;
            }

            carriage.FrontPanel.Handle.KeyPad = KeyPad;
            carriage.BackPanel.Handle.KeyPad = system.GeneralOption.DualAccess ? KeyPad : KeyPadStyle.None;
        }

        /// <summary>
        /// Every electrical system type turns the human-presence detector off. SafeAisle forces
        /// infrared to None under LED guard, and without LED guard it turns a None infrared into
        /// OneSide, keeping the pairing GetInfraRedChoices expects. SafeAisle also turns the people
        /// counter on and switches the ratchet on, never off, when IsRatchetNeeded holds.
        /// QuadraMobilePowered clears ratchet and people counter, and other types change nothing
        /// more.
        /// </summary>
        public static void UpdateProperties(ElectricalOptionsEx.SystemEnum electricalSystem, BaseSystemProperty systemProperty, ElectricalOptionsProperty optionsProperty)
        {
            optionsProperty.HumanPresenceDetector.Value = false;

            switch (electricalSystem)
            {
                case ElectricalOptionsEx.SystemEnum.SafeAisle:
                    if (optionsProperty.LEDGuard.Value)
                    {
                        optionsProperty.InfraRed.Value = ElectricalOptionsEx.InfraRedEnum.None;
                    }
                    else if (optionsProperty.InfraRed.Value == ElectricalOptionsEx.InfraRedEnum.None)
                    {
                        optionsProperty.InfraRed.Value = ElectricalOptionsEx.InfraRedEnum.OneSide;
                    }
                    optionsProperty.PeopleCounter.Value = true;                    
                    if (ElectricalOptionsCommand.IsRatchetNeeded(systemProperty.CurrentSystem))
                    {
                        optionsProperty.Ratchet.Value = true;
                    }

                    break;

                case ElectricalOptionsEx.SystemEnum.QuadraMobilePowered:
                    optionsProperty.Ratchet.Value = false;
                    optionsProperty.PeopleCounter.Value = false;
                    break;
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Maps each control to the keypad style of the same name, and any unlisted value falls
        /// back to no keypad.
        /// </summary>
        private static KeyPadStyle GetKeyPadStyle(ElectricalOptionsEx.ControlEnum control)
        {
            switch (control)
            {
                case ElectricalOptionsEx.ControlEnum.None:
                    return KeyPadStyle.None;
                case ElectricalOptionsEx.ControlEnum.Standard:
                    return KeyPadStyle.Standard;
                case ElectricalOptionsEx.ControlEnum.LCD:
                    return KeyPadStyle.LCD;
                case ElectricalOptionsEx.ControlEnum.PIN_LCD:
                    return KeyPadStyle.PIN_LCD;
                case ElectricalOptionsEx.ControlEnum.TouchScreen:
                    return KeyPadStyle.TouchScreen;
                default:
                    return KeyPadStyle.None;
            }
        }

        /// <summary>
        /// Master units can only take the PIN keypad with LCD.
        /// </summary>
        private static List<ElectricalOptionsEx.ControlEnum> GetMasterControlChoices()
        {
            return new List<ElectricalOptionsEx.ControlEnum>
            {
                ElectricalOptionsEx.ControlEnum.PIN_LCD
            };
        }

        /// <summary>
        /// Secondary units may take either the PIN keypad with LCD or the plain LCD keypad.
        /// </summary>
        private static List<ElectricalOptionsEx.ControlEnum> GetSecondaryControlChoices()
        {
            return new List<ElectricalOptionsEx.ControlEnum>
            {
                ElectricalOptionsEx.ControlEnum.PIN_LCD,
                ElectricalOptionsEx.ControlEnum.LCD,
            };
        }

        /// <summary>
        /// Applies one style to every carriage of the row through SetCarriageKeyPad, so the
        /// dual-access rule for back panels applies here too.
        /// </summary>
        private static void InstallKeyPads(BaseSystem System, Row Row, bool IsMaster, KeyPadStyle KeyPadStyle)
        {
            foreach (Carriage carriage in Row.Carriages)
            {
                ElectricalOptionsCommand.SetCarriageKeyPad(System, carriage, KeyPadStyle);
            }
        }

        /// <summary>
        /// The row equal to rows.First gets the master style and every later row gets the secondary
        /// style. For rows A, B and C, A gets the master style and B and C get the secondary style.
        /// </summary>
        private static void InstallKeyPads(BaseSystem System, ElectricalModuleDescription TelletraModule, KeyPadStyle Master, KeyPadStyle Slave)
        {
            GenericCollection<Row> rows = TelletraModule.GetMobiles();

            foreach (Row row in rows)
            {
                if (row == rows.First)
                {
                    ElectricalOptionsCommand.InstallKeyPads(System, row, true, Master);
                }
                else
                {
                    ElectricalOptionsCommand.InstallKeyPads(System, row, false, Slave);
                }
            }
        }

        #endregion Private Methods
    }
}
