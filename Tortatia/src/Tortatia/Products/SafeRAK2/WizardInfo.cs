/*
 * Holds the settings a wizard works with for a SafeRAK2 layout, and its constructor supplies
 * starting values. These cover rail type; the counts of carriages, sections and aisles; option
 * flags; racking and ceiling dimensions; and the racking supplier, connector, frame, beam, safety
 * bar and colour choices. There is no logic, and every member is a public auto-property.
 */
using Tortatia.Products.Dalmeto;
using Tortatia.Products.SafeRAK2;

namespace Tortatia.Products.SafeRAK2
{
    public class WizardInfo
    {
        /// <summary>
        /// PalletsPerBay and CurtainPostsCount are not set here and start at 0.
        /// </summary>
        public WizardInfo()
        {
            RailType = Rail.RailTypeEnum.Embedded;
            QuantityOfCarriages = 5;
            QuantityOfSections = 4;
            QuantityOfAisles = 1;
            // RemoteControl is an int rather than a flag, so it can hold values other than 0 and
            // 1.
            RemoteControl = 0;
            EPulse = false;
            // The licence count starts at 0, in line with EPulse and EPulseMobile both being off.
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

            // The starting sizes sit together here; as given, RackingHeight 108 is 12 below
            // CeilingHeight 120.
            FlueSpacer = 12;
            AisleWidth = 156;
            RackingDepth = 36;
            RackingWidth = 72;
            RackingHeight = 108;
            CeilingHeight = 120;

            RackingSupplier = RackingSupplierEnum.Others;
            ConnectorType = ConnectorTypeEnum.Redirack;
            // The frame and beam defaults come from members of DalmetoFrameTypes and BeamSizes,
            // assigned to properties typed DalmetoFrameType and BeamSize.
            FrameType = DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA;
            BeamType = BeamTypeEnum.Box;
            BeamSize = BeamSizes.BeamSize_1_5__X_2_H;
            SafetyBarType = SafetyBarTypeEnum.SafetyBar;
            SafetyBarQuantity = 2;
            ColorTypeBeams = ColorTypeEnum.LightGray;
            ColorTypeFrames = ColorTypeEnum.LightGray;
            UprightWidth = 3;
            BeamHeight = 2;

            IlluminatedEStops = false;
            SkipValidateSeismicRail = false;
        }
        public Rail.RailTypeEnum RailType { get; set; }
        public int QuantityOfCarriages { get; set; }
        public int QuantityOfSections { get; set; }
        public int QuantityOfAisles { get; set; }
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
        public int PalletsPerBay { get; set; }
        public double CeilingHeight { get; set; }
        /// <summary>
        /// The two warning strings get no default and stay null until assigned.
        /// </summary>
        public string WarningFrameBeam { get; set; }
        public string WarningRacking { get; set; }
        public int CurtainPostsCount { get; set; }

        public RackingSupplierEnum RackingSupplier { get; set; }
        public ConnectorTypeEnum ConnectorType { get; set; }
        public DalmetoFrameType FrameType { get; set; }
        public BeamTypeEnum BeamType { get; set; }
        public BeamSize BeamSize { get; set; }
        public SafetyBarTypeEnum SafetyBarType { get; set; }
        public int SafetyBarQuantity { get; set; }
        public ColorTypeEnum ColorTypeBeams { get; set; }
        public ColorTypeEnum ColorTypeFrames { get; set; }

        public double UprightWidth { get; set; }
        public double BeamHeight { get; set; }

        public bool IlluminatedEStops { get; set; }
        public bool SkipValidateSeismicRail { get;  set; }
    }
}
