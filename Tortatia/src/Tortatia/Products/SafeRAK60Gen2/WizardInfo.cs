/*
 * Holds the answers of a SafeRAK60Gen2 setup wizard as plain settable properties with constructor
 * defaults. The defaults describe an embedded-rail system of five carriages, four sections and one
 * aisle, with tandem, industrial PLC and rugged remote control on. Racking defaults use the
 * Dalmeto types. No member validates or derives a value; each property is read and written as is.
 */
using Dalmeto = Tortatia.Products.Dalmeto;

namespace Tortatia.Products.SafeRAK60Gen2
{
    public class WizardInfo
    {
        /// <summary>
        /// Properties left unset here keep their type defaults: PalletsPerBay and CurtainPostsCount
        /// start at 0, and the two warning strings start as null.
        /// </summary>
        public WizardInfo()
        {
            this.RailType = Rail.RailTypeEnum.Embedded;
            this.QuantityOfCarriages = 5;
            this.QuantityOfSections = 4;
            this.QuantityOfAisles = 1;
            // RemoteControl is an int, separate from the IndustrialRuggedRemoteControl flag set
            // below.
            this.RemoteControl = 0;

            this.EPulse = false;
            // The license count is not tied to EPulse. Turning EPulse on leaves the count at 0
            // unless it is set separately.
            this.EPulseLicenseCount = 0;
            this.EPulseMobile = false;

            this.Tandem = true;

            this.DualAccess = false;
            this.LEDGuard = false;
            // ShowRackingNotIncluded starts true, while the other racking-related flags here start
            // false.
            this.ShowRackingNotIncluded = true;
            this.NoGrout = false;

            this.LaserAlignment = false;
            this.IndustrialPLC = true;
            this.InAisleEStop = false;
            this.SecurityPerimeter = false;
            this.LadderSecurityKeyswitch = false;
            this.AlarmInterface = false;
            this.IndustrialRuggedRemoteControl = true;

            this.FlueSpacer = 12;

            // The default ceiling of 120 sits above the default racking height of 108.
            this.AisleWidth = 156;
            this.RackingDepth = 36;
            this.RackingWidth = 72;
            this.RackingHeight = 108;
            
            this.CeilingHeight = 120;

            //Dalmeto Wizard Info
            this.RackingSupplier = Dalmeto.RackingSupplierEnum.Others;
            this.ConnectorType = Dalmeto.ConnectorTypeEnum.Redirack;
            this.FrameType = Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA;
            this.BeamType = Dalmeto.BeamTypeEnum.Box;
            this.BeamSize = Dalmeto.BeamSizes.BeamSize_1_5__X_2_H;
            this.SafetyBarType = Dalmeto.SafetyBarTypeEnum.SafetyBar;
            this.SafetyBarQuantity = 2;
            this.ColorTypeBeams = Dalmeto.ColorTypeEnum.LightGray;
            this.ColorTypeFrames = Dalmeto.ColorTypeEnum.LightGray;
            // UprightWidth and BeamHeight are stored independently of FrameType and BeamSize, so
            // changing those selections does not update these numbers.
            this.UprightWidth = 3;
            this.BeamHeight = 2;

            this.IlluminatedEStops = false;

            this.SkipValidateSeismicRail = false;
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

        //Options

        public bool LaserAlignment { get; set; }
        public bool IndustrialPLC { get; set; }
        public bool InAisleEStop { get; set; }
        public bool SecurityPerimeter { get; set; }
        public bool LadderSecurityKeyswitch { get; set; }
        public bool AlarmInterface { get; set; }
        public bool IndustrialRuggedRemoteControl { get; set; }
        public bool ShowRackingNotIncluded { get; set; }
        /// <summary>
        /// FlueSpacer is a double here, while the carriage editor's flue spacer control uses float
        /// choices.
        /// </summary>
        public double FlueSpacer { get; set; }
        public double AisleWidth { get; set; }
        public double RackingDepth { get; set; }

        public double RackingWidth { get; set; }

        public double RackingHeight { get; set; }
        /// <summary>
        /// Starts at 0 because the constructor does not set it.
        /// </summary>
        public int PalletsPerBay { get; set; }

        public double CeilingHeight { get; set; }

        public string WarningFrameBeam { get; set; }
        public string WarningRacking { get; set; }

        public int CurtainPostsCount { get; set; }

        public Dalmeto.RackingSupplierEnum RackingSupplier { get; set; }
        public Dalmeto.ConnectorTypeEnum ConnectorType { get; set; }
        /// <summary>
        /// The property types are DalmetoFrameType and BeamSize, while the constructor assigns
        /// values reached through DalmetoFrameTypes and BeamSizes.
        /// </summary>
        public Dalmeto.DalmetoFrameType FrameType { get; set; }
        public Dalmeto.BeamTypeEnum BeamType { get; set; }
        public Dalmeto.BeamSize BeamSize { get; set; }
        public Dalmeto.SafetyBarTypeEnum SafetyBarType { get; set; }
        /// <summary>
        /// Starts at 2 from the constructor, independent of SafetyBarType.
        /// </summary>
        public int SafetyBarQuantity { get; set; }
        public Dalmeto.ColorTypeEnum ColorTypeBeams { get; set; }
        public Dalmeto.ColorTypeEnum ColorTypeFrames { get; set; }
        public double UprightWidth { get; set; }
        public double BeamHeight { get; set; }

        public bool IlluminatedEStops { get; set; }

        /// <summary>
        /// Starts false, so seismic rail validation is not skipped by default.
        /// </summary>
        public bool SkipValidateSeismicRail { get; set; }
    }

}
