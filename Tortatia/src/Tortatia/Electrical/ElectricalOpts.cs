/*
 * Declares the electrical options offered on a quote and registers them with it. Each option is a
 * shared static OptionDetail with a family, a key, a category heading, display text, a
 * required-or-optional type, a document reference and an image resource. Initialize fills in extra
 * display text on a few options and then adds options to the quote in a fixed sequence. Because
 * the options are static, any text set here is seen by every quote that later uses them.
 */
using Foundation;
using Tortatia.Mobile;
using MoDraw;
using Tortatia.MoDraw;

namespace Tortatia.Electrical
{
	/// <summary>
	/// Has no instance state: every member is static or const, so the class is used only through
	/// its members.
	/// </summary>
	public class ElectricalOpts
	{
		/// <summary>
		/// Family name passed as the first argument to every OptionDetail below, which groups them
		/// together.
		/// </summary>
		public const string ELECTRICAL_FAMILY = "ElectricalFamily";
		/// <summary>
		/// Category headings; each option below names one of these as its third argument, and
		/// options may share one, as both keypads share Standard Controls.
		/// </summary>
		public const string STANDARD_COMPONENTS = "Standard Components";
		public const string STANDARD_CONTROLS = "Standard Controls";
		public const string OPTIONAL_CONTROLS = "Optional Controls";
		public const string STANDARD_SAFETIES = "Standard Safeties";
		public const string OPTIONAL_SAFETY = "Optional Safety";
		public const string ADVANCED_OPTIONAL_SAFETY = "Advanced Optional Safety";
		public const string AUXILIARY_POWER_OPTIONS = "Auxiliary Power Options";
		public const string REMOTE_OPTIONS = "Remote Options";
		public const string ACCESSORY = "Accessory";
		public const string SECURITY_OPTIONS = "Security Options";

		/// <summary>
		/// The option key is the field's own name through nameof, so renaming a field changes the
		/// key it is registered under.
		/// </summary>
		public static OptionDetail OptGearMotor = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptGearMotor), STANDARD_COMPONENTS, "Gearmotor(s) AC 90DVC", OptionDetail.TypeEnum.Required, "", REF_M01_161_101, ElectricalResources.ElecOpts_Motor);
		/// <summary>
		/// Required entries pass an empty string as the sixth argument, while the optional entries
		/// below pass null there.
		/// </summary>
		public static OptionDetail OptKeypadMaster = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptKeypadMaster), STANDARD_CONTROLS, "Master: PIN-Code Control with LCD Display", OptionDetail.TypeEnum.Required, "", REF_M01_158_109, ElectricalResources.ElecOpts_KeypadPIN);
		public static OptionDetail OptKeypadSecondary = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptKeypadSecondary), STANDARD_CONTROLS, "Secondary: Standard Controls with LCD Display", OptionDetail.TypeEnum.Required, "", REF_M01_158_106, ElectricalResources.ElecOpts_Keypad);
		/// <summary>
		/// Shares its reference document with OptKeypadMaster; its sub-text is set in Initialize.
		/// </summary>
		public static OptionDetail OptKeypadPINAll = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptKeypadPINAll), OPTIONAL_CONTROLS, "PIN-Code Control with LCD Display on Each Face Panel", OptionDetail.TypeEnum.Option, null, REF_M01_158_109, ElectricalResources.ElecOpts_KeypadPINAll);
		public static OptionDetail OptDualAccessControl = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptDualAccessControl), OPTIONAL_CONTROLS, "Dual Access Controls", OptionDetail.TypeEnum.Option, null, REF_M01_158_120, ElectricalResources.ElecOpts_DualAccess);
		/// <summary>
		/// Listed under Standard Safeties but typed as Option, so the heading and the
		/// required-or-optional type are chosen independently.
		/// </summary>
		public static OptionDetail OptPeopleCounter = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptPeopleCounter), STANDARD_SAFETIES, "Aisle-Entry People Counter", OptionDetail.TypeEnum.Option, null, REF_M01_158_108, ElectricalResources.ElecOpts_PeopleCounter);
		/// <summary>
		/// The one-side and two-side beams share a document reference. FloorLevelSecurity prices
		/// these two options together, with the second holding only the extra over the first.
		/// </summary>
		public static OptionDetail OptFloorLevelSafetyOneSide = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptFloorLevelSafetyOneSide), STANDARD_SAFETIES, "Infrared Foot-Level Safety Beam - One Side of Mobile Carriage", OptionDetail.TypeEnum.Option, null, REF_M01_158_112, ElectricalResources.ElecOpts_FloorLevelSafety);
		public static OptionDetail OptFloorLevelSafetyTwoSide = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptFloorLevelSafetyTwoSide), OPTIONAL_SAFETY, "Infrared Foot-Level Safety Beam - Either Side of Mobile Carriage", OptionDetail.TypeEnum.Option, null, REF_M01_158_112, ElectricalResources.ElecOpts_FloorLevelSafety2);
		/// <summary>
		/// The note that Initialize adds says that floor-level beams are not needed with this
		/// option.
		/// </summary>
		public static OptionDetail OptLedGuardSafety = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptLedGuardSafety), ADVANCED_OPTIONAL_SAFETY, "LED Guard Technology™ - Complete Aisle-Detection Passive Safety System (Patent Pending)", OptionDetail.TypeEnum.Option, null, REF_M01_158_119, ElectricalResources.ElecOpts_LEDGuardSafety);
		/// <summary>
		/// Ratchet and UPS both sit under the Auxiliary Power Options heading.
		/// </summary>
		public static OptionDetail OptRatchet = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptRatchet), AUXILIARY_POWER_OPTIONS, "Mechanical Ratchet Override", OptionDetail.TypeEnum.Option, null, REF_M01_158_105, ElectricalResources.ElecOpts_Ratchet);
		public static OptionDetail OptUPS = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptUPS), AUXILIARY_POWER_OPTIONS, "UPS Automatic Built-in Battery Backup Override", OptionDetail.TypeEnum.Option, null, REF_M01_158_107, ElectricalResources.ElecOpts_UPS);
		public static OptionDetail OptRemote = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptRemote), REMOTE_OPTIONS, "Wi-Fi Remote Control", OptionDetail.TypeEnum.Option, null, REF_M01_158_121, ElectricalResources.ElecOpts_CommercialRemoteControl);
		public static OptionDetail OptEPulse = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptEPulse), REMOTE_OPTIONS, "ePulse™ Remote Monitoring Software", OptionDetail.TypeEnum.Option, null, REF_M01_158_103, ElectricalResources.ElecOpts_ePulseSoftware);
		public static OptionDetail OptOverheadLights = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptOverheadLights), ACCESSORY, "Automatic Overhead Aisle Lighting", OptionDetail.TypeEnum.Option, null, REF_M01_159_107, ElectricalResources.ElecOpts_OverheadLights);
		public static OptionDetail OptAlaramInterface = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptAlaramInterface), SECURITY_OPTIONS, "Building Alarm Interface (Fire, Security, Lighting)", OptionDetail.TypeEnum.Option, null, REF_M01_158_104, ElectricalResources.ElecOpts_AlarmInterface);
		public static OptionDetail OptFloorLockingPin = new OptionDetail(ELECTRICAL_FAMILY, nameof(OptFloorLockingPin), SECURITY_OPTIONS, "Floor Locking Pin", OptionDetail.TypeEnum.Option, null, REF_M01_159_108, ElectricalResources.ElecOpts_FloorLockingPin);
		/// <summary>
		/// Document reference strings used as the seventh OptionDetail argument. Because they are
		/// const, they are compile-time constants, so the static fields above can use them even
		/// though they are declared later.
		/// </summary>
		public const string REF_M01_161_101 = "https://docs.vendor.example/doc/TDS/M01.161.101-EN.pdf";
		public const string REF_M01_158_106 = "https://docs.vendor.example/doc/TDS/M01.158.106-EN.pdf";
		public const string REF_M01_158_109 = "https://docs.vendor.example/doc/TDS/M01.158.109-EN.pdf";
		public const string REF_M01_158_108 = "https://docs.vendor.example/doc/TDS/M01.158.108-EN.pdf";
		public const string REF_M01_158_112 = "https://docs.vendor.example/doc/TDS/M01.158.112-EN.pdf";
		public const string REF_M01_158_114 = "https://docs.vendor.example/doc/TDS/M01.158.114-EN.pdf";
		public const string REF_M01_158_119 = "https://docs.vendor.example/doc/TDS/M01.158.119-EN.pdf";
		public const string REF_M01_158_105 = "https://docs.vendor.example/doc/TDS/M01.158.105-EN.pdf";
		public const string REF_M01_158_107 = "https://docs.vendor.example/doc/TDS/M01.158.107-EN.pdf";
		public const string REF_M01_158_104 = "https://docs.vendor.example/doc/TDS/M01.158.104-EN.pdf";
		public const string REF_M01_159_107 = "https://docs.vendor.example/doc/TDS/M01.159.107-EN.pdf";
		public const string REF_M01_158_103 = "https://docs.vendor.example/doc/TDS/M01.158.103-EN.pdf";
		public const string REF_M01_158_120 = "https://docs.vendor.example/doc/TDS/M01.158.120-EN.pdf";
		public const string REF_M01_158_121 = "https://docs.vendor.example/doc/TDS/M01.158.121-EN.pdf";
		public const string REF_M01_161_105 = "https://docs.vendor.example/doc/TDS/M01.161.105-EN.pdf";
		public const string REF_M01_159_108 = "https://docs.vendor.example/doc/TDS/M01.159.108-EN.pdf";
		public const string REF_UNKOWN = "";
		/// <summary>
		/// Sets the display text first and only then adds options to the quote, so the text is in
		/// place before any option is registered.
		/// </summary>
		public static void Initialize(Quote quote, bool showPrices)
		{
			// Assigning replaces any earlier value, so calling Initialize again leaves the same
			// text on these shared options.
			OptKeypadPINAll.SubTextFormat = "No Additional Cost";
			OptDualAccessControl.SubTextFormat = "Pricing may vary depending on selected options";
			// The text starts with two line breaks, which separates it from the option's other
			// text.
			OptRatchet.ExtraSubText = "\n\nIncludes the ratchet mechanism at one end of each carriage, and one ratchet stick. If Dual Access Controls is selected, includes ratchet mechanism at either end of each carriage, and one ratchet stick.";
			OptLedGuardSafety.ExtraSubText = "\n\nFloor-Level Safety Beam(s) are not required with LED Guard Technology";

			// Required components and controls are added first, then safeties, auxiliary power,
			// remote monitoring, and accessory and security options, in that order.
			quote.AddOption(ElectricalOpts.OptGearMotor);
			quote.AddOption(ElectricalOpts.OptKeypadMaster);
			quote.AddOption(ElectricalOpts.OptKeypadSecondary);
			quote.AddOption(ElectricalOpts.OptKeypadPINAll);
			quote.AddOption(ElectricalOpts.OptDualAccessControl);

			quote.AddOption(ElectricalOpts.OptPeopleCounter);
			quote.AddOption(ElectricalOpts.OptFloorLevelSafetyOneSide);
			quote.AddOption(ElectricalOpts.OptFloorLevelSafetyTwoSide);
			quote.AddOption(ElectricalOpts.OptLedGuardSafety);

			quote.AddOption(ElectricalOpts.OptRatchet);
			quote.AddOption(ElectricalOpts.OptUPS);

			quote.AddOption(ElectricalOpts.OptEPulse);

			quote.AddOption(ElectricalOpts.OptOverheadLights);
			quote.AddOption(ElectricalOpts.OptAlaramInterface);
			quote.AddOption(ElectricalOpts.OptFloorLockingPin);
		}
	}
}
