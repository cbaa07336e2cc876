/*
 * Defines the SafeRAK option catalogue as shared static OptionDetail objects, each tagged with a
 * family, a group heading and a Required or Option type, and prepares them for a quote. Initialize
 * first sets display formats on some of these shared objects, turning price text on or off with
 * showPrices, and then adds a fixed list of them to the quote in order. Because the options are
 * static, the formats set by one call stay in place for every later use until Initialize runs
 * again. Other products, such as Sensor, use these same fields when they open an option on a
 * quote.
 */
using MoDraw;
using Tortatia.MoDraw;

namespace Tortatia.SafeRAK
{
	public class SafeRAKOpts
	{
		/// <summary>
		/// Family and heading text passed to every OptionDetail below; each option uses
		/// SAFERAK_FAMILY plus one of the five heading constants.
		/// </summary>
		public const string SAFERAK_FAMILY					= "SafeRAKFamily";
		public const string BASIC_PACKAGE					= "Standard Components";
		public const string BASIC_SAFETY					= "Standard Safeties";
		public const string INTERMEDIATE_SAFETY				= "Industrial Optional Safeties (Rated 'Category Safe')";
		public const string ADVANCED_SAFETY					= "Advanced Optional Safety";
		public const string OPTION_PACKAGE					= "Optional Features";
		public const string SAFERAK_REFERENCE				= "https://docs.example/doc/SAFERAK-FAQ.pdf";

		/// <summary>
		/// OptBase is the only entry built with a null key; every other entry uses nameof, so
		/// renaming a field also changes the key text its option carries. Initialize does not add
		/// OptBase to the quote.
		/// </summary>
		public static OptionDetail OptBase							= new OptionDetail(SAFERAK_FAMILY, null, BASIC_PACKAGE, "SafeRAK System", OptionDetail.TypeEnum.Required, null, SAFERAK_REFERENCE, null);
		/// <summary>
		/// Required entries other than OptBase pass an empty string as the sixth argument, and
		/// Option entries pass null, with OptSecurityPerimeter the one exception.
		/// </summary>
		public static OptionDetail OptGearmotor						= new OptionDetail(SAFERAK_FAMILY, nameof(OptGearmotor), BASIC_PACKAGE, "3-Phase Gearmotor & Variable Frequency Drive", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.Motor);
		public static OptionDetail OptFloorLevel					= new OptionDetail(SAFERAK_FAMILY, nameof(OptFloorLevel), BASIC_SAFETY, "Floor-Level Safety Sweeps (each side of every mobile carriage. EN954-1 Category 2 Compliant)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.FloorLevel);
		public static OptionDetail OptDistanceSensor				= new OptionDetail(SAFERAK_FAMILY, nameof(OptDistanceSensor), BASIC_PACKAGE, "Distance Sensor", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.DistanceSensor);
		public static OptionDetail OptCurtain						= new OptionDetail(SAFERAK_FAMILY, nameof(OptCurtain), BASIC_SAFETY, "System Entry Infrared Curtain (EN9541-Category 4 Compliant) ", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.InfraRedCurtain);
		public static OptionDetail OptEStopFront					= new OptionDetail(SAFERAK_FAMILY, nameof(OptEStopFront), BASIC_PACKAGE, "Front & Rear E-Stops", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.FrontRearEStop);
		public static OptionDetail OptStrobeLightsBuzzers			= new OptionDetail(SAFERAK_FAMILY, nameof(OptStrobeLightsBuzzers), BASIC_PACKAGE, "Strobe Lights & Buzzers", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.StrobeLightsBuzzer);
		public static OptionDetail OptLowProfileMobile				= new OptionDetail(SAFERAK_FAMILY, nameof(OptLowProfileMobile), BASIC_PACKAGE, "Low-Profile Mobile", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.LowProfileMobile);
		public static OptionDetail OptRatchet						= new OptionDetail(SAFERAK_FAMILY, nameof(OptRatchet), BASIC_PACKAGE, "Mechanical Ratchet (Power failure backup solution)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.RatchetSolution);
		public static OptionDetail OptAdvancedMovements				= new OptionDetail(SAFERAK_FAMILY, nameof(OptAdvancedMovements), BASIC_PACKAGE, "Advanced Automatic Movements", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.AdvancedAutomaticMovements);
		public static OptionDetail OptAdjustableParameters			= new OptionDetail(SAFERAK_FAMILY, nameof(OptAdjustableParameters), BASIC_PACKAGE, "Adjustable Parameters from the KeyPad (no laptop required)", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.AdjustableParameters);
		public static OptionDetail OptSafeguards					= new OptionDetail(SAFERAK_FAMILY, nameof(OptSafeguards), BASIC_PACKAGE, "Safeguards for Mechanical Moving Components", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.Safeguards);
		public static OptionDetail OptOverrideMode					= new OptionDetail(SAFERAK_FAMILY, nameof(OptOverrideMode), BASIC_PACKAGE, "Override Mode", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, SafeRAKResources.OverrideMode);
		public static OptionDetail OptIndustricalPLC				= new OptionDetail(SAFERAK_FAMILY, nameof(OptIndustricalPLC), INTERMEDIATE_SAFETY, "Industrial PLC on every mobile carriage", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.IndustrialPLC);
		public static OptionDetail OptEStopInAisle					= new OptionDetail(SAFERAK_FAMILY, nameof(OptEStopInAisle), INTERMEDIATE_SAFETY, "In-Aisle Emergency Stops (Alternating and off-set every 9 feet on either side of each aisle. EN954-1 Category 1 Compliant)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.InAisleEStop);
		/// <summary>
		/// Carries a fixed "Call Tortatia" text in place of the usual null or empty value.
		/// </summary>
		public static OptionDetail OptSecurityPerimeter				= new OptionDetail(SAFERAK_FAMILY, nameof(OptSecurityPerimeter), INTERMEDIATE_SAFETY, "Security Perimeter (ISO 13857 Compliant)", OptionDetail.TypeEnum.Option, "Call Tortatia", SAFERAK_REFERENCE, SafeRAKResources.SecurityPerimeter);
		public static OptionDetail OptLedGuardSafety				= new OptionDetail(SAFERAK_FAMILY, nameof(OptLedGuardSafety), ADVANCED_SAFETY, "LED Guard Safety", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.LEDGuardSafety);
		/// <summary>
		/// From here on, entries belong to OPTION_PACKAGE. Initialize gives the last three their
		/// text formats but adds only the first two of this group to the quote.
		/// </summary>
		public static OptionDetail OptAlarmInterface				= new OptionDetail(SAFERAK_FAMILY, nameof(OptAlarmInterface), OPTION_PACKAGE, "Building Alarm Interface (Fire/Security/Lighting)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.AlarmInterface);
		public static OptionDetail OptEPulseSoftware				= new OptionDetail(SAFERAK_FAMILY, nameof(OptEPulseSoftware), OPTION_PACKAGE, "ePulse Remote Monitoring & Configuration Software", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.ePulseSoftware);
		public static OptionDetail OptWifiRouter					= new OptionDetail(SAFERAK_FAMILY, nameof(OptWifiRouter), OPTION_PACKAGE, "Wi-Fi Router", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.WifiRouter);
		public static OptionDetail OptIndustrialRuggedRemoteControl	= new OptionDetail(SAFERAK_FAMILY, nameof(OptIndustrialRuggedRemoteControl), OPTION_PACKAGE, "Industrial Rugged Remote Control", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.IndustrialRemoteControl);
		public static OptionDetail OptCommercialRemoteControl		= new OptionDetail(SAFERAK_FAMILY, nameof(OptCommercialRemoteControl), OPTION_PACKAGE, "Commercial Remote Control", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, SafeRAKResources.CommercialRemoteControl);

		/// <summary>
		/// Each call rewrites the shared format properties and then adds eighteen options to quote.
		/// Calling it for another quote adds the same static instances again.
		/// </summary>
		public static void Initialize(Quote quote, bool showPrices)
		{
			// This is a three-section .NET numeric format (positive;negative;zero). A quantity of
			// 2 renders as "2 Included" and a quantity of 0 renders as "Optional".
			string wifiRouterTextFormat = "{0:0 Included;#;Optional}";
			string priceFormat = "";
			string detailPriceFormat = "";

			// With showPrices false, both formats stay empty. The four priced options then get no
			// sub-text, and the router and remote notes below start directly with their own text.
			if(showPrices)
            {
				// {0:C} formats the first argument as currency in the current culture.
				// detailPriceFormat reads the second argument instead and ends with two line
				// breaks, so the note appended after it starts on its own paragraph.
				priceFormat = "[Value {0:C}]";
				detailPriceFormat = "[{1:C} each]\n\n";
			}

			OptRatchet.SubTextFormat = priceFormat;
			OptFloorLevel.SubTextFormat = priceFormat;
			OptDistanceSensor.SubTextFormat = priceFormat;
			OptCurtain.SubTextFormat = priceFormat;

			// Each SubTextFormat is assigned before += runs, so calling Initialize again replaces
			// the appended note instead of repeating it.
			OptWifiRouter.TextFormat = wifiRouterTextFormat;
			OptWifiRouter.SubTextFormat = detailPriceFormat;
            OptWifiRouter.SubTextFormat += "# One Wi-Fi Router is needed per system to be able to use a remote control";

            OptIndustrialRuggedRemoteControl.TextFormat = wifiRouterTextFormat;
			OptIndustrialRuggedRemoteControl.SubTextFormat = detailPriceFormat;
			OptIndustrialRuggedRemoteControl.SubTextFormat += "# A Wi-Fi Router must be added to each system to use a remote control";

			OptCommercialRemoteControl.TextFormat = wifiRouterTextFormat;
			OptCommercialRemoteControl.SubTextFormat = detailPriceFormat;
			OptCommercialRemoteControl.SubTextFormat += "# A Wi-Fi Router must be added to each system to use a remote control";


			//Add to quote

			quote.AddOption(OptGearmotor);
			// Together with OptGearmotor above, these calls set the order in which the quote
			// receives the options. OptBase, the Wi-Fi router and both remote controls are not
			// added here.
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
