/*
 * Holds the general options of one system. The constructor creates all of its option objects, so
 * none is null after construction. FrontRearPanel.SetParent links front panels' existence to
 * FrontPanels and rear panels' to EndPanels, and HasCardHolders reads DualAccess.
 */
using Foundation.Canvas;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Galrotor;
using Tortatia.MoSystems.Stationary;
using ProductsNET;
using Utils.AddIns;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    ///<summary>This class contains General Options for a simple system</summary>
    public class GeneralOption : BaseObject
    {
        public string Shelving;
        public bool WeldedFrames;
        public bool DisableClosingPartitionSeismicZone;
        public int DifferentKeysCount;
        /// <summary>
        /// When true, HasCardHolders allows card holders on rear panels as well as front ones.
        /// </summary>
        public bool DualAccess;
        public CustomOption<float> Bumper;
        public CustomOption<bool> CabinetDoors;
        public CustomOption<CanopyTop.TypeEnum> CanopyTopType;
        public CustomOption<bool> CardHolders;
        public CustomOption<CarriageLength> CarriageLength;
        public ClosingPartitionOption ClosingPartitions;
        /// <summary>
        /// Parent option for the existence of rear panels; it is created with no explicit default,
        /// unlike FrontPanels.
        /// </summary>
        public CustomOption<bool> EndPanels;
        public FloorOption FloorOption;
        /// <summary>
        /// Parent option for the existence of front panels; the constructor gives it a default of
        /// true.
        /// </summary>
        public CustomOption<bool> FrontPanels;
        public CustomOption<GussetOption> GussetOption;
        public CustomOption<KickStripOption> KickStrip;
        public CustomOption<NoShelvingOption> NoShelvingOption;
        public CustomOption<bool> OnlyExtraSmallParts;
        public CustomOption<bool> OnlySmallParts;
        public CustomOption<float> PanelSpacing;
        public CustomOption<bool> RangeFinders;

        public RampOption RampOption;
        public RampOption RearRampOption;

        public CustomOption<string> ShelvingOption;
        public CustomOption<bool> Tops;

        /// <summary>
        /// Explicit defaults: front panels and tops on, small-part flags off, canopy type
        /// Undefined, and an empty shelving option. The front and rear ramp options share the same
        /// code but differ in their first argument.
        /// </summary>
        public GeneralOption()
        {
            WeldedFrames = false;

            Bumper = new CustomOption<float>();
            CabinetDoors = new CustomOption<bool>();
            CanopyTopType = new CustomOption<CanopyTop.TypeEnum>(CanopyTop.TypeEnum.Undefined);
            CardHolders = new CustomOption<bool>();
            CarriageLength = new CustomOption<CarriageLength>();
            EndPanels = new CustomOption<bool>();
            FrontPanels = new CustomOption<bool>(true);
            GussetOption = new CustomOption<GussetOption>();
            KickStrip = new CustomOption<KickStripOption>();
            NoShelvingOption = new CustomOption<NoShelvingOption>();
            OnlyExtraSmallParts = new CustomOption<bool>(false);
            OnlySmallParts = new CustomOption<bool>(false);
            PanelSpacing = new CustomOption<float>();
            RangeFinders = new CustomOption<bool>();
            ShelvingOption = new CustomOption<string>("");
            Tops = new CustomOption<bool>(true);
            ClosingPartitions = new ClosingPartitionOption();
            FloorOption = new FloorOption(true, "ADJFL", false);
            RampOption = new RampOption(true, "RAMP");
            RearRampOption = new RampOption(false, "RAMP");
        }
    }
}
