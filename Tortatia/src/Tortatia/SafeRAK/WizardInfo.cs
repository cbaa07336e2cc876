/*
 * Settings gathered for a SafeRAK, with constructor defaults of 5 carriages, 4 sections, 1 aisle
 * and an embedded rail. Options are off except Tandem, IndustrialPLC,
 * IndustrialRuggedRemoteControl and ShowRackingNotIncluded. The default dimensions are a flue
 * spacer of 12, an aisle of 156, racking of 36 × 72 × 108 and a ceiling of 120.
 */
namespace Tortatia.SafeRAK
{
    public class WizardInfo
    {
        public Rail.RailTypeEnum RailType { get; set; }
        public int QuantityOfCarriages { get; set; }
        public int QuantityOfSections { get; set; }
        public int QuantityOfAisles { get; set; }
        /// <summary>
        /// Held as a count rather than a flag, defaulting to 0.
        /// </summary>
        public int RemoteControl { get; set; }
        public bool EPulse { get; set; }
        public int EPulseLicenseCount { get; set; }
        public bool EPulseMobile { get; set; }
        public bool Tandem { get; set; }
        public bool LEDGuard { get; set; }
        public bool DualAccess { get; set; }
        public bool NoGrout { get; set; }
        public bool LaserAlignment { get; set; }
        public bool IndustrialPLC { get; set; }
        public bool InAisleEStop { get; set; }
        public bool SecurityPerimeter { get; set; }
        public bool LadderSecurityKeyswitch { get; set; }
        public bool AlarmInterface { get; set; }
        public bool IndustrialRuggedRemoteControl { get; set; }
        public bool ShowRackingNotIncluded { get; set; }
        public double FlueSpacer { get; set; }
        public double AisleWidth { get; set; }
        public double RackingDepth { get; set; }
        public double RackingWidth { get; set; }
        public double RackingHeight { get; set; }
        /// <summary>
        /// The constructor leaves this at 0.
        /// </summary>
        public int PalletsPerBay { get; set; }
        public double CeilingHeight { get; set; }

        public WizardInfo()
        {
            RailType = Rail.RailTypeEnum.Embedded;
            QuantityOfCarriages = 5;
            QuantityOfSections = 4;
            QuantityOfAisles = 1;
            RemoteControl = 0;
            EPulse = false;
            EPulseLicenseCount = 0;
            EPulseMobile = false;
            Tandem = true;
            DualAccess = false;
            LEDGuard = false;
            ShowRackingNotIncluded = true;
            NoGrout = false;
            LaserAlignment = false;
            IndustrialPLC = true;
            InAisleEStop = false;
            SecurityPerimeter = false;
            LadderSecurityKeyswitch = false;
            AlarmInterface = false;
            IndustrialRuggedRemoteControl = true;
            FlueSpacer = 12d;
            AisleWidth = 156d;
            RackingDepth = 36d;
            RackingWidth = 72d;
            RackingHeight = 108d;
            CeilingHeight = 120d;
        }
    }
}
