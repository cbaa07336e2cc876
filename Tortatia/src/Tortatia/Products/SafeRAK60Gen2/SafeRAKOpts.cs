/*
 * Defines the SafeRAK quote options as shared static OptionDetail instances and prepares them for
 * a quote. Initialize first sets their text and sub-text format strings, depending on whether
 * prices are shown. It then registers eighteen of them with the quote in a fixed sequence. Because
 * the instances are static, every call rewrites the same objects, so the formats from the most
 * recent call are the ones in place.
 */
using MoDraw;
using Tortatia.MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class SafeRAKOpts {

		/// <summary>
		/// Each option is built from the family key, one of the group constants declared below, its
		/// display text, whether it is Required or an Option, the shared reference value and an
		/// entry from SafeRAKResources. OptBase alone has a null second argument and no resource
		/// entry.
		/// </summary>
		public static OptionDetail OptBase = new OptionDetail(SAFERAK_FAMILY, null, BASIC_PACKAGE, "SafeRAK System", OptionDetail.TypeEnum.Required, null, SAFERAK_REFERENCE, null);
		public static OptionDetail OptGearmotor = new OptionDetail(SAFERAK_FAMILY, "OptGearmotor", BASIC_PACKAGE, "3-Phase Gearmotor & Variable Frequency Drive", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.Motor );
		public static OptionDetail OptFloorLevel = new OptionDetail(SAFERAK_FAMILY, "OptFloorLevel", BASIC_SAFETY, "Floor-Level Safety Sweeps (each side of every mobile carriage. EN954-1 Category 2 Compliant)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.FloorLevel );
		public static OptionDetail OptDistanceSensor = new OptionDetail(SAFERAK_FAMILY, "OptDistanceSensor", BASIC_PACKAGE, "Distance Sensor", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.DistanceSensor );
		public static OptionDetail OptCurtain = new OptionDetail(SAFERAK_FAMILY, "OptCurtain", BASIC_SAFETY, "System Entry Infrared Curtain (EN9541-Category 4 Compliant) ", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.InfraRedCurtain );
		public static OptionDetail OptEStopFront = new OptionDetail(SAFERAK_FAMILY, "OptEStopFront", BASIC_PACKAGE, "Front & Rear E-Stops", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.FrontRearEStop );
		public static OptionDetail OptStrobeLightsBuzzers = new OptionDetail( SAFERAK_FAMILY, "OptStrobeLightsBuzzers", BASIC_PACKAGE, "Strobe Lights & Buzzers", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.StrobeLightsBuzzer );
		public static OptionDetail OptLowProfileMobile = new OptionDetail(SAFERAK_FAMILY, "OptLowProfileMobile", BASIC_PACKAGE, "Low-Profile Mobile", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.LowProfileMobile );
		public static OptionDetail OptRatchet = new OptionDetail(SAFERAK_FAMILY, "OptRatchet", BASIC_PACKAGE, "Mechanical Ratchet (Power failure backup solution)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.RatchetSolution );
		public static OptionDetail OptAdvancedMovements = new OptionDetail(SAFERAK_FAMILY, "OptAdvancedMovements", BASIC_PACKAGE, "Advanced Automatic Movements", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.AdvancedAutomaticMovements );
		public static OptionDetail OptAdjustableParameters = new OptionDetail(SAFERAK_FAMILY, "OptAdjustableParameters", BASIC_PACKAGE, "Adjustable Parameters from the KeyPad (no laptop required)", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.AdjustableParameters );
		public static OptionDetail OptSafeguards = new OptionDetail(SAFERAK_FAMILY, "OptSafeguards", BASIC_PACKAGE, "Safeguards for Mechanical Moving Components", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.Safeguards );
		public static OptionDetail OptOverrideMode = new OptionDetail(SAFERAK_FAMILY, "OptOverrideMode", BASIC_PACKAGE, "Override Mode", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.OverrideMode );
		public static OptionDetail OptIndustricalPLC = new OptionDetail(SAFERAK_FAMILY, "OptIndustricalPLC", INTERMEDIATE_SAFETY, "Industrial PLC on every mobile carriage", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.IndustrialPLC );
		public static OptionDetail OptEStopInAisle = new OptionDetail(SAFERAK_FAMILY, "OptEStopInAisle", INTERMEDIATE_SAFETY, "In-Aisle Emergency Stops (Alternating and off-set every 9 feet on either side of each aisle. EN954-1 Category 1 Compliant)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.InAisleEStop );
		public static OptionDetail OptSecurityPerimeter = new OptionDetail(SAFERAK_FAMILY, "OptSecurityPerimeter", INTERMEDIATE_SAFETY, "Security Perimeter (ISO 13857 Compliant)", OptionDetail.TypeEnum.Option, "Call Tortatia", SAFERAK_REFERENCE, SafeRAKResources.SecurityPerimeter );
		public static OptionDetail OptLedGuardSafety = new OptionDetail(SAFERAK_FAMILY, "OptLedGuardSafety", ADVANCED_SAFETY, "LED Guard Safety", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.LEDGuardSafety );
		public static OptionDetail OptAlarmInterface = new OptionDetail(SAFERAK_FAMILY, "OptAlarmInterface", OPTION_PACKAGE, "Building Alarm Interface (Fire/Security/Lighting)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.AlarmInterface );
		public static OptionDetail OptEPulseSoftware = new OptionDetail(SAFERAK_FAMILY, "OptEPulseSoftware", OPTION_PACKAGE, "ePulse Remote Monitoring & Configuration Software", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.ePulseSoftware );
		public static OptionDetail OptWifiRouter = new OptionDetail(SAFERAK_FAMILY, "OptWifiRouter", OPTION_PACKAGE, "Wi-Fi Router", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.WifiRouter );
		public static OptionDetail OptIndustrialRuggedRemoteControl = new OptionDetail(SAFERAK_FAMILY, "OptIndustrialRuggedRemoteControl", OPTION_PACKAGE, "Industrial Rugged Remote Control", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.IndustrialRemoteControl );
		public static OptionDetail OptCommercialRemoteControl = new OptionDetail(SAFERAK_FAMILY, "OptCommercialRemoteControl", OPTION_PACKAGE, "Commercial Remote Control", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.CommercialRemoteControl );

		/// <summary>
		/// These are compile-time constants, so the static initializers above can use them even
		/// though they are declared later in the class. The five group strings are what each option
		/// receives as its third argument.
		/// </summary>
		public const string SAFERAK_FAMILY = "SafeRAKFamily";
		public const string BASIC_PACKAGE = "Standard Components";
		public const string BASIC_SAFETY = "Standard Safeties";
		public const string INTERMEDIATE_SAFETY = "Industrial Optional Safeties (Rated 'Category Safe')";
		public const string ADVANCED_SAFETY = "Advanced Optional Safety";
		public const string OPTION_PACKAGE = "Optional Features";
		public const string SAFERAK_REFERENCE = "https://docs.example/doc/SAFERAK-FAQ.pdf";

		/// <summary>
		/// showPrices decides whether price placeholders appear. When it is false, the value line
		/// and the per-unit price line are left out, and the three wireless items keep only their
		/// notes.
		/// </summary>
		public static void Initialize(Quote quote, bool showPrices) {
			// Three-section custom numeric format: a positive count prints as the number followed
			// by "Included", so 2 gives "2 Included", and zero prints "Optional".
			string wifiRouterTextFormat = "{0:0 Included;#;Optional}";
			string subTextFormat = "";
			string subTextFormat2 = "";
			if (showPrices) {
				// {0:C} formats the first format argument as currency in the current culture, so
				// 1250 gives "[Value $1,250.00]" under en-US.
				subTextFormat = "[Value {0:C}]";
				// The per-unit price comes from the second format argument, {1:C}, and the two
				// newlines separate it from the note appended below.
				subTextFormat2 = "[{1:C} each]\n\n";
			}

			// Only these four options get the value line; the other registered options keep
			// whatever SubTextFormat they already had.
			OptRatchet.SubTextFormat = subTextFormat;
			OptFloorLevel.SubTextFormat = subTextFormat;
			OptDistanceSensor.SubTextFormat = subTextFormat;
			OptCurtain.SubTextFormat = subTextFormat;

			OptWifiRouter.TextFormat = wifiRouterTextFormat;
			// Assigning first and appending second stops repeated Initialize calls from stacking
			// the note on the static instance; appending alone would add the note again on each
			// call.
			OptWifiRouter.SubTextFormat = subTextFormat2;
			OptWifiRouter.SubTextFormat += "# One Wi-Fi Router is needed per system to be able to use a remote control";

			OptIndustrialRuggedRemoteControl.TextFormat = wifiRouterTextFormat;
			OptIndustrialRuggedRemoteControl.SubTextFormat = subTextFormat2;
			OptIndustrialRuggedRemoteControl.SubTextFormat += "# A Wi-Fi Router must be added to each system to use a remote control";

			OptCommercialRemoteControl.TextFormat = wifiRouterTextFormat;
			OptCommercialRemoteControl.SubTextFormat = subTextFormat2;
			OptCommercialRemoteControl.SubTextFormat += "# A Wi-Fi Router must be added to each system to use a remote control";

			// Options are registered grouped by section: standard components first, then standard,
			// intermediate and advanced safeties, and the optional features last. OptBase and the
			// three wireless items are not added by this method.
			quote.AddOption(OptGearmotor);
			quote.AddOption(OptSafeguards);
			quote.AddOption(OptOverrideMode);
			quote.AddOption(OptLowProfileMobile);
			quote.AddOption(OptEStopFront);
			quote.AddOption(OptStrobeLightsBuzzers);
			quote.AddOption(OptAdvancedMovements);
			quote.AddOption(OptAdjustableParameters);
			quote.AddOption(OptDistanceSensor);
			quote.AddOption(OptRatchet);
			quote.AddOption(OptFloorLevel);
			quote.AddOption(OptCurtain);
			quote.AddOption(OptIndustricalPLC);
			quote.AddOption(OptEStopInAisle);
			quote.AddOption(OptSecurityPerimeter);
			quote.AddOption(OptLedGuardSafety);
			quote.AddOption(OptAlarmInterface);
			quote.AddOption(OptEPulseSoftware);
		}
		
	}
}
