/*
 * Plain settings object for a carriage layout: counts of carriages, sections and aisles, option
 * flags, racking and building dimensions, and a nested DalmetoRacking description. It holds no
 * logic. The constructor only assigns starting values, and every property can be overwritten
 * afterwards.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.Products.Dalmeto.Stationary
{
    public class WizardInfo
    {
        /// <summary>
        /// The defaults describe 5 carriages of 4 sections in one aisle, tandem with a 12 flue
        /// spacer, and racking 72 wide, 36 deep and 108 high under a 120 ceiling.
        /// </summary>
        public WizardInfo()
        {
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
            ShowRackingNotIncluded = false;
            NoGrout = false;
            LaserAlignment = false;
            IndustrialPLC = true;
            InAisleEStop = false;
            SecurityPerimeter = false;
            LadderSecurityKeyswitch = false;
            AlarmInterface = false;
            IndustrialRuggedRemoteControl = true;
            FlueSpacer = 12;
            AisleWidth = 156;
            RackingDepth = 36;
            RackingWidth = 72;
            RackingHeight = 108;
            CeilingHeight = 120;
            // A new DalmetoRacking is created per instance, so separate instances start with their
            // own racking settings.
            Dalmeto = new DalmetoRacking();
            Dalmeto.RackingSupplier = RackingSupplierEnum.Others;
            Dalmeto.ConnectorType = ConnectorTypeEnum.Redirack;
            Dalmeto.FrameType = DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA;
            Dalmeto.BeamType = BeamTypeEnum.Box;
            Dalmeto.BeamSize = BeamSizes.BeamSize_1_5__X_2_H;
            Dalmeto.SafetyBarType = SafetyBarTypeEnum.SafetyBar;
            Dalmeto.SafetyBarQuantity = 2;
            Dalmeto.ColorTypeBeams = ColorTypeEnum.LightGray;
            Dalmeto.ColorTypeFrames = ColorTypeEnum.LightGray;
            UprightWidth = 3;
            BeamHeight = 2;
            IlluminatedEStops = false;
        }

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
        /// <summary>
        /// PalletsPerBay, WarningFrameBeam, WarningRacking and CurtainPostsCount get no value in
        /// the constructor, so they start as 0 or null.
        /// </summary>
        public int PalletsPerBay { get; set; }
        public double CeilingHeight { get; set; }
        public string WarningFrameBeam { get; set; }
        public string WarningRacking { get; set; }
        public int CurtainPostsCount { get; set; }
        public DalmetoRacking Dalmeto { get; set; }
        public double UprightWidth { get; set; }
        public double BeamHeight { get; set; }
        public bool IlluminatedEStops { get; set; }
    }
}
