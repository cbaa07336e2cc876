/*
 * Defines the items offered on a mobile racking system's quote as shared static OptionDetail
 * objects. Each carries the same family constant and reference document, a group heading, and a
 * Required or Option type. Initialize writes price text formats onto some of these objects and
 * then registers a subset of them with a quote. Because the objects are static, every quote sees
 * the same instances, so the formats from the most recent Initialize call apply everywhere until
 * the next call. Other products refer to the same fields, as Sensor does when it opens
 * OptDistanceSensor with BeginOption.
 */
using Tortatia.Products.Shared;
using MoDraw;
using System.Linq;

namespace Tortatia.Products.SafeRAK2
{
    public class SafeRAKOpts
    {
        // Option Family
        public static OptionDetail OptBase = new OptionDetail(SAFERAK_FAMILY, null, BASIC_PACKAGE, "SafeRAK System", OptionDetail.TypeEnum.Required, null, SAFERAK_REFERENCE, null);

        // Basic SafeRAK 
        public static OptionDetail OptGearmotor = new OptionDetail(SAFERAK_FAMILY, "OptGearmotor", BASIC_PACKAGE, "3-Phase Gearmotor & Variable Frequency Drive", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.Motor);
        /// <summary>
        /// In the standard part, the Option entries pass null as the sixth argument, while the
        /// Required entries pass an empty string. The floor sweeps and the curtain sit under the
        /// standard safeties heading rather than standard components.
        /// </summary>
        public static OptionDetail OptFloorLevel = new OptionDetail(SAFERAK_FAMILY, "OptFloorLevel", BASIC_SAFETY, "Floor-Level Safety Sweeps (each side of every mobile carriage. EN954-1 Category 2 Compliant)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.FloorLevel);
        public static OptionDetail OptDistanceSensor = new OptionDetail(SAFERAK_FAMILY, "OptDistanceSensor", BASIC_PACKAGE, "Distance Sensor", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.DistanceSensor);
        public static OptionDetail OptCurtain = new OptionDetail(SAFERAK_FAMILY, "OptCurtain", BASIC_SAFETY, "System Entry Infrared Curtain (EN9541-Category 4 Compliant) ", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.InfraRedCurtain);
        public static OptionDetail OptEStopFront = new OptionDetail(SAFERAK_FAMILY, "OptEStopFront", BASIC_PACKAGE, "Front & Rear E-Stops", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.FrontRearEStop);
        public static OptionDetail OptStrobeLightsBuzzers = new OptionDetail(SAFERAK_FAMILY, "OptStrobeLightsBuzzers", BASIC_PACKAGE, "Strobe Lights & Buzzers", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.StrobeLightsBuzzer);
        public static OptionDetail OptLowProfileMobile = new OptionDetail(SAFERAK_FAMILY, "OptLowProfileMobile", BASIC_PACKAGE, "Low-Profile Mobile", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.LowProfileMobile);
        public static OptionDetail OptRatchet = new OptionDetail(SAFERAK_FAMILY, "OptRatchet", BASIC_PACKAGE, "Mechanical Ratchet (Power failure backup solution)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.RatchetSolution);
        public static OptionDetail OptAdvancedMovements = new OptionDetail(SAFERAK_FAMILY, "OptAdvancedMovements", BASIC_PACKAGE, "Advanced Automatic Movements", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.AdvancedAutomaticMovements);
        public static OptionDetail OptAdjustableParameters = new OptionDetail(SAFERAK_FAMILY, "OptAdjustableParameters", BASIC_PACKAGE, "Adjustable Parameters from the KeyPad (no laptop required)", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.AdjustableParameters);
        public static OptionDetail OptSafeguards = new OptionDetail(SAFERAK_FAMILY, "OptSafeguards", BASIC_PACKAGE, "Safeguards for Mechanical Moving Components", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.Safeguards);
        public static OptionDetail OptOverrideMode = new OptionDetail(SAFERAK_FAMILY, "OptOverrideMode", BASIC_PACKAGE, "Override Mode", OptionDetail.TypeEnum.Required, "", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.OverrideMode);

        // Advanced SafeRAK 
        public static OptionDetail OptIndustricalPLC = new OptionDetail(SAFERAK_FAMILY, "OptIndustricalPLC", INTERMEDIATE_SAFETY, "Industrial PLC on every mobile carriage", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.IndustrialPLC);
        public static OptionDetail OptEStopInAisle = new OptionDetail(SAFERAK_FAMILY, "OptEStopInAisle", INTERMEDIATE_SAFETY, "In-Aisle Emergency Stops (Alternating and off-set every 9 feet on either side of each aisle. EN954-1 Category 1 Compliant)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.InAisleEStop);
        /// <summary>
        /// This is the only entry whose sixth argument holds text rather than null or an empty
        /// string.
        /// </summary>
        public static OptionDetail OptSecurityPerimeter = new OptionDetail(SAFERAK_FAMILY, "OptSecurityPerimeter", INTERMEDIATE_SAFETY, "Security Perimeter (ISO 13857 Compliant)", OptionDetail.TypeEnum.Option, "Call Tortatia", SAFERAK_REFERENCE, MoDraw.SafeRAKResources.SecurityPerimeter);
        public static OptionDetail OptLedGuardSafety = new OptionDetail(SAFERAK_FAMILY, "OptLedGuardSafety", ADVANCED_SAFETY, "LED Guard Safety", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.LEDGuardSafety);

        // Option Features
        public static OptionDetail OptAlarmInterface = new OptionDetail(SAFERAK_FAMILY, "OptAlarmInterface", OPTION_PACKAGE, "Building Alarm Interface (Fire/Security/Lighting)", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.AlarmInterface);
        public static OptionDetail OptEPulseSoftware = new OptionDetail(SAFERAK_FAMILY, "OptEPulseSoftware", OPTION_PACKAGE, "ePulse Remote Monitoring & Configuration Software", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.ePulseSoftware);
        public static OptionDetail OptWifiRouter = new OptionDetail(SAFERAK_FAMILY, "OptWifiRouter", OPTION_PACKAGE, "Wi-Fi Router", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.WifiRouter);
        public static OptionDetail OptIndustrialRuggedRemoteControl = new OptionDetail(SAFERAK_FAMILY, "OptIndustrialRuggedRemoteControl", OPTION_PACKAGE, "Industrial Rugged Remote Control", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.IndustrialRemoteControl);
        public static OptionDetail OptCommercialRemoteControl = new OptionDetail(SAFERAK_FAMILY, "OptCommercialRemoteControl", OPTION_PACKAGE, "Commercial Remote Control", OptionDetail.TypeEnum.Option, null, SAFERAK_REFERENCE, MoDraw.SafeRAKResources.CommercialRemoteControl);

        /// <summary>
        /// These constants are compile-time values, so the static initializers above can use them
        /// even though they are declared further down the class.
        /// </summary>
        public const string SAFERAK_FAMILY = "SafeRAKFamily";
        /// <summary>
        /// Each group heading is matched by the text each item carries, so editing one of these
        /// strings renames that group for every item in it.
        /// </summary>
        public const string BASIC_PACKAGE = "Standard Components";
        public const string BASIC_SAFETY = "Standard Safeties";
        public const string INTERMEDIATE_SAFETY = "Industrial Optional Safeties (Rated 'Category Safe')";
        public const string ADVANCED_SAFETY = "Advanced Optional Safety";
        public const string OPTION_PACKAGE = "Optional Features";

        /// <summary>
        /// This reference document is passed as the seventh argument to every option above.
        /// </summary>
        public const string SAFERAK_REFERENCE = "https://docs.example/doc/SAFERAK-FAQ.pdf";

        /// <summary>
        /// Writes the display formats first, then adds options to the quote in a fixed order: the
        /// standard items, then the industrial and advanced safeties, then the alarm interface and
        /// the monitoring software.
        /// </summary>
        public static void Initialize(Quote quote, bool showPrices)
        {
            // This is a .NET custom numeric format with positive, negative and zero sections. A
            // value of 3 shows as "3 Included", -2 shows as "2" because a negative section drops
            // the sign, and 0 shows as "Optional".
            string TextFormatPrice = "{0:0 Included;#;Optional}";
            // Both strings stay empty when prices are hidden, so the value and per-unit price
            // brackets are left out entirely.
            string SubTextFormatPrice = "";
            string formatprix2 = "";
            if (showPrices)
            {
                // {0:C} writes the first format argument as currency in the current culture.
                SubTextFormatPrice = "[Value {0:C}]";
                // This string reads format argument index 1, so whatever formats it has to supply
                // a second argument. The two newlines separate the price from the note appended
                // below.
                formatprix2 = "[{1:C} each]\n\n";
            }

            // Only these four standard-section Option items get the value line. Every other item
            // keeps whatever format its construction gave it.
            OptRatchet.SubTextFormat = SubTextFormatPrice;
            OptFloorLevel.SubTextFormat = SubTextFormatPrice;
            OptDistanceSensor.SubTextFormat = SubTextFormatPrice;
            OptCurtain.SubTextFormat = SubTextFormatPrice;

            OptWifiRouter.TextFormat = TextFormatPrice;
            // Assigning before appending resets the text, so calling Initialize again does not
            // stack a second copy of the note onto the first.
            OptWifiRouter.SubTextFormat = formatprix2;
            OptWifiRouter.SubTextFormat += "# One Wi-Fi Router is needed per system to be able to use a remote control";

            OptIndustrialRuggedRemoteControl.TextFormat = TextFormatPrice;
            OptIndustrialRuggedRemoteControl.SubTextFormat = formatprix2;
            OptIndustrialRuggedRemoteControl.SubTextFormat += "# A Wi-Fi Router must be added to each system to use a remote control";

            OptCommercialRemoteControl.TextFormat = TextFormatPrice;
            OptCommercialRemoteControl.SubTextFormat = formatprix2;
            OptCommercialRemoteControl.SubTextFormat += "# A Wi-Fi Router must be added to each system to use a remote control";

            // Basic SafeRAK 
            quote.AddOption(OptGearmotor);
            quote.AddOption(OptSafeguards);
            quote.AddOption(OptOverrideMode);
            quote.AddOption(OptLowProfileMobile);
            quote.AddOption(OptEStopFront);
            quote.AddOption(OptStrobeLightsBuzzers);
            quote.AddOption(OptAdvancedMovements);
            quote.AddOption(OptAdjustableParameters);
            // Sensor.Calculate later opens this same option with BeginOption and marks it
            // included.
            quote.AddOption(OptDistanceSensor);
            quote.AddOption(OptRatchet);
            quote.AddOption(OptFloorLevel);
            quote.AddOption(OptCurtain);

            // Advanced SafeRAK
            quote.AddOption(OptIndustricalPLC);
            quote.AddOption(OptEStopInAisle);
            quote.AddOption(OptSecurityPerimeter);
            quote.AddOption(OptLedGuardSafety);

            // Other Option Features
            quote.AddOption(OptAlarmInterface);
            quote.AddOption(OptEPulseSoftware);
        }
    }
}
