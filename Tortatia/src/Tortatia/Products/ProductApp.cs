/*
 * Builds one content package that maps virtual path strings to embedded resources, and registers
 * it with the shared PackageManager so that other code can load drawings, pictures, report
 * templates and tables by path. Control runs from the static Instance through Initialize into
 * CreateTortatiaPackage, which fills a new Package entry by entry and returns it; Initialize then
 * passes the finished package to PackageManager.Instance.Add. ProductApp keeps nothing after that
 * call, so the only lasting state is whatever the PackageManager holds. Lookups by these paths
 * only succeed once Initialize has run.
 */
using Foundation;

namespace Tortatia.Products
{
    /// <summary>
    /// Holds the registration of the built-in "Tortatia" content package. There is a single shared
    /// instance, and the constructor is private, so no other instance can be made.
    /// </summary>
    public class ProductApp
    {
        /// <summary>
        /// This instance is created when the type is first used. Creating it does nothing except
        /// allocate it; no content is registered until Initialize is called.
        /// </summary>
        public static readonly ProductApp Instance = new ProductApp();

        /// <summary>
        /// The constructor takes no arguments and sets no fields, so the class carries no state of
        /// its own; the singleton only gives callers one place to start the registration.
        /// </summary>
        private ProductApp() { }

        /// <summary>
        /// Builds the package and hands it to the PackageManager. Anything that looks up a path
        /// under "Tortatia/" depends on this having run first. Each call builds a new package and
        /// adds it again.
        /// </summary>
        public void Initialize()
        {
            // The package is fully filled before Add receives it, so this call never hands the
            // PackageManager a half-built package. What Add does with a second package of the same
            // name is decided inside PackageManager, not here.
            PackageManager.Instance.Add(CreateTortatiaPackage());
        }

        /// <summary>
        /// Maps each virtual path inside the package to an embedded resource. The paths are the
        /// lookup keys, so renaming one breaks every caller that loads it by that string. Changing
        /// the resource on the right-hand side only changes what content that path returns.
        /// </summary>
        private Package CreateTortatiaPackage()
        {
            // The package name matches the first segment of every path added below. Keep the two
            // in step.
            Package xPackage = new Package("Tortatia");
            // These are text drawing definitions for each locker series and tier count. There are
            // six side views per series plus one front view, and each series follows the same
            // naming pattern.
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie50-1_side.txt", MoDraw.TortatiaResources.serie50_1_side);
            // Side drawings follow one pattern: "serie50-N_side.txt" maps to serie50_N_side. The
            // hyphen becomes an underscore because a C# member name cannot contain one. For
            // example, tier count 2 gives "serie50-2_side.txt" and serie50_2_side.
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie50-2_side.txt", MoDraw.TortatiaResources.serie50_2_side);
            // The tier number sits between the hyphen and "_side". Callers that build this path
            // from a tier count must put the number in exactly that spot.
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie50-3_side.txt", MoDraw.TortatiaResources.serie50_3_side);
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie50-4_side.txt", MoDraw.TortatiaResources.serie50_4_side);
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie50-5_side.txt", MoDraw.TortatiaResources.serie50_5_side);
            // Tier 6 is the last side view for series 50. A path for tier 7 would not be found,
            // because no entry for it is added.
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie50-6_side.txt", MoDraw.TortatiaResources.serie50_6_side);
            // The front view uses "-front" in place of a tier number and "_side", so it is a
            // single entry per series rather than one per tier.
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie50-front.txt", MoDraw.TortatiaResources.serie50_front);
            // Series 53 repeats the seven-entry layout of series 50. Adding a new series means
            // adding six side entries and one front entry with the same shape.
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie53-1_side.txt", MoDraw.TortatiaResources.serie53_1_side);
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie53-2_side.txt", MoDraw.TortatiaResources.serie53_2_side);
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie53-3_side.txt", MoDraw.TortatiaResources.serie53_3_side);
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie53-4_side.txt", MoDraw.TortatiaResources.serie53_4_side);
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie53-5_side.txt", MoDraw.TortatiaResources.serie53_5_side);
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie53-6_side.txt", MoDraw.TortatiaResources.serie53_6_side);
            // Series 53 has a front view too. Without this line, a front lookup would succeed for
            // series 50 but not for series 53.
            xPackage.AddContent(@"Tortatia/Lockers/drawings/serie53-front.txt", MoDraw.TortatiaResources.serie53_front);
            // These are preview pictures for only the 1, 2 and 6 tier variants of each series. No
            // pictures are registered for the other tier counts.
            xPackage.AddContent(@"Tortatia/Lockers/images/serie50-1tiers.png", MoDraw.TortatiaResources.serie50_1tiers);
            // Image paths end in "tiers.png". For example, "serie50-2tiers.png" maps to
            // serie50_2tiers. A caller asking for a 3-tier picture gets no entry from this
            // package.
            xPackage.AddContent(@"Tortatia/Lockers/images/serie50-2tiers.png", MoDraw.TortatiaResources.serie50_2tiers);
            xPackage.AddContent(@"Tortatia/Lockers/images/serie50-6tiers.png", MoDraw.TortatiaResources.serie50_6tiers);
            // The series 53 images use the same three tier counts as series 50, so both series
            // behave the same when a picture is missing.
            xPackage.AddContent(@"Tortatia/Lockers/images/serie53-1tiers.png", MoDraw.TortatiaResources.serie53_1tiers);
            xPackage.AddContent(@"Tortatia/Lockers/images/serie53-2tiers.png", MoDraw.TortatiaResources.serie53_2tiers);
            xPackage.AddContent(@"Tortatia/Lockers/images/serie53-6tiers.png", MoDraw.TortatiaResources.serie53_6tiers);
            // These are report templates in .frx files. They are loaded by path, so the file names
            // here must match the names used by the reporting code.
            xPackage.AddContent(@"Tortatia/Reports/BOMCustomer.frx", MoDraw.TortatiaResources.Report_BOMCustomer);
            // Report paths drop the "Report_" prefix that the resource names carry. For example,
            // "BOMElectricalOptions.frx" maps to Report_BOMElectricalOptions. A rename therefore
            // has to change the path and the resource name separately.
            xPackage.AddContent(@"Tortatia/Reports/BOMElectricalOptions.frx", MoDraw.TortatiaResources.Report_BOMElectricalOptions);
            xPackage.AddContent(@"Tortatia/Reports/BOMElectricalPrices.frx", MoDraw.TortatiaResources.Report_BOMElectricalPrices);
            xPackage.AddContent(@"Tortatia/Reports/BOMMaterial.frx", MoDraw.TortatiaResources.Report_BOMMaterial);
            xPackage.AddContent(@"Tortatia/Reports/BOMPricing.frx", MoDraw.TortatiaResources.Report_BOMPricing);
            // The BOM pricing templates differ only by suffix: PerRoom, PerSystem and ProductLine.
            // Each suffix is its own key, so each one needs its own entry.
            xPackage.AddContent(@"Tortatia/Reports/BOMPricingPerRoom.frx", MoDraw.TortatiaResources.Report_BOMPricingPerRoom);
            xPackage.AddContent(@"Tortatia/Reports/BOMPricingPerSystem.frx", MoDraw.TortatiaResources.Report_BOMPricingPerSystem);
            xPackage.AddContent(@"Tortatia/Reports/BOMPricingProductLine.frx", MoDraw.TortatiaResources.Report_BOMPricingProductLine);
            // This is the report that the logo pictures under "Resources/GSA/" are registered for,
            // as the comment on that group says.
            xPackage.AddContent(@"Tortatia/Reports/GSA.frx", MoDraw.TortatiaResources.Report_GSA);
            xPackage.AddContent(@"Tortatia/Reports/LoadComputation.frx", MoDraw.TortatiaResources.Report_LoadComputation);
            xPackage.AddContent(@"Tortatia/Reports/MoDrawStats.frx", MoDraw.TortatiaResources.Report_MoDrawStats);
            // This is the last report template. A new template goes in this group with the same
            // ".frx" extension, because the extension is part of the key.
            xPackage.AddContent(@"Tortatia/Reports/SAFERAKOptions.frx", MoDraw.TortatiaResources.Report_SAFERAKOptions);
            // These are general pictures and resources used by the user interface and by the
            // drawings.
            xPackage.AddContent(@"Tortatia/Resources/BookSupport.png", MoDraw.TortatiaResources.Resources_BookSupport);
            // The color swatches are keyed by color code. The file name before ".png" is the code,
            // so adding a color means using the same code format here.
            xPackage.AddContent(@"Tortatia/Resources/Colors/GREEN.png", MoDraw.TortatiaResources.Color_GREEN);
            // In numeric color codes, the dot in the file name becomes an underscore in the
            // resource name. For example, "100.003.png" maps to Color_100_003. A new color needs
            // both spellings to line up that way.
            xPackage.AddContent(@"Tortatia/Resources/Colors/100.003.png", MoDraw.TortatiaResources.Color_100_003);
            xPackage.AddContent(@"Tortatia/Resources/Colors/100.006.png", MoDraw.TortatiaResources.Color_100_006);
            xPackage.AddContent(@"Tortatia/Resources/Colors/101.006.png", MoDraw.TortatiaResources.Color_101_006);
            xPackage.AddContent(@"Tortatia/Resources/Colors/101.007.png", MoDraw.TortatiaResources.Color_101_007);
            xPackage.AddContent(@"Tortatia/Resources/Colors/101.008.png", MoDraw.TortatiaResources.Color_101_008);
            xPackage.AddContent(@"Tortatia/Resources/Colors/101.009.png", MoDraw.TortatiaResources.Color_101_009);
            xPackage.AddContent(@"Tortatia/Resources/Colors/101.010.png", MoDraw.TortatiaResources.Color_101_010);
            xPackage.AddContent(@"Tortatia/Resources/Colors/102.005.png", MoDraw.TortatiaResources.Color_102_005);
            xPackage.AddContent(@"Tortatia/Resources/Colors/102.006.png", MoDraw.TortatiaResources.Color_102_006);
            xPackage.AddContent(@"Tortatia/Resources/Colors/103.004.png", MoDraw.TortatiaResources.Color_103_004);
            xPackage.AddContent(@"Tortatia/Resources/Colors/104.005.png", MoDraw.TortatiaResources.Color_104_005);
            xPackage.AddContent(@"Tortatia/Resources/Colors/104.006.png", MoDraw.TortatiaResources.Color_104_006);
            // The 104 family uses codes 005, 006, 014, 015, 017 and 018. A code outside this list,
            // such as 104.016, has no swatch here.
            xPackage.AddContent(@"Tortatia/Resources/Colors/104.014.png", MoDraw.TortatiaResources.Color_104_014);
            xPackage.AddContent(@"Tortatia/Resources/Colors/104.015.png", MoDraw.TortatiaResources.Color_104_015);
            xPackage.AddContent(@"Tortatia/Resources/Colors/104.017.png", MoDraw.TortatiaResources.Color_104_017);
            xPackage.AddContent(@"Tortatia/Resources/Colors/104.018.png", MoDraw.TortatiaResources.Color_104_018);
            xPackage.AddContent(@"Tortatia/Resources/Colors/105.001.png", MoDraw.TortatiaResources.Color_105_001);
            xPackage.AddContent(@"Tortatia/Resources/Colors/115.005.png", MoDraw.TortatiaResources.Color_115_005);
            xPackage.AddContent(@"Tortatia/Resources/Colors/115.006.png", MoDraw.TortatiaResources.Color_115_006);
            xPackage.AddContent(@"Tortatia/Resources/Colors/118.001.png", MoDraw.TortatiaResources.Color_118_001);
            xPackage.AddContent(@"Tortatia/Resources/Colors/204.002.png", MoDraw.TortatiaResources.Color_204_002);
            xPackage.AddContent(@"Tortatia/Resources/Colors/401.001.png", MoDraw.TortatiaResources.Color_401_001);
            xPackage.AddContent(@"Tortatia/Resources/Colors/404.002.png", MoDraw.TortatiaResources.Color_404_002);
            // The code is used only as the key text. Nothing in this method reads or compares its
            // numeric value.
            xPackage.AddContent(@"Tortatia/Resources/Colors/998.000.png", MoDraw.TortatiaResources.Color_998_000);
            xPackage.AddContent(@"Tortatia/Resources/Colors/999.998.png", MoDraw.TortatiaResources.Color_999_998);
            xPackage.AddContent(@"Tortatia/Resources/Colors/999.999.png", MoDraw.TortatiaResources.Color_999_999);
            // FOLLOW, like GREEN at the top of the group, is a word key rather than a numeric
            // code, so the swatch folder mixes both key styles.
            xPackage.AddContent(@"Tortatia/Resources/Colors/FOLLOW.png", MoDraw.TortatiaResources.Color_FOLLOW);
            // These are logo pictures used by the GSA report.
            xPackage.AddContent(@"Tortatia/Resources/GSA/GSA.png", MoDraw.TortatiaResources.GSA_GSA);
            // The logos use the folder name as a prefix in the resource name: "GSA/TORTATIA.png"
            // maps to GSA_TORTATIA.
            xPackage.AddContent(@"Tortatia/Resources/GSA/TORTATIA.png", MoDraw.TortatiaResources.GSA_TORTATIA);
            // This is the last logo in the group. The report finds each logo only through this
            // exact path.
            xPackage.AddContent(@"Tortatia/Resources/GSA/USA.png", MoDraw.TortatiaResources.GSA_USA);
            // This is the media definition file. It is XML rather than a picture, but it is
            // registered through the same call.
            xPackage.AddContent(@"Tortatia/Resources/Medias.xml", MoDraw.TortatiaResources.Resources_Medias);
            // None.png is registered as an ordinary picture. Nothing in this method sets it up as
            // a fallback for paths that are not found.
            xPackage.AddContent(@"Tortatia/Resources/None.png", MoDraw.TortatiaResources.Resources_None);
            // These are option pictures keyed by a number after "C-". The order in this list does
            // not matter, because each entry is looked up by its path.
            xPackage.AddContent(@"Tortatia/Resources/Options/C-0.png", MoDraw.TortatiaResources.C_0);
            // The entries are sorted as text rather than as numbers, so "C-12" comes before "C-3".
            // The number after "C-" becomes the suffix of the resource name: "C-12.png" maps to
            // C_12.
            xPackage.AddContent(@"Tortatia/Resources/Options/C-12.png", MoDraw.TortatiaResources.C_12);
            xPackage.AddContent(@"Tortatia/Resources/Options/C-16.png", MoDraw.TortatiaResources.C_16);
            xPackage.AddContent(@"Tortatia/Resources/Options/C-20.png", MoDraw.TortatiaResources.C_20);
            xPackage.AddContent(@"Tortatia/Resources/Options/C-24.png", MoDraw.TortatiaResources.C_24);
            // "C-3" maps to C_3 with no leading zero. A caller that builds "C-03" would not match
            // this key.
            xPackage.AddContent(@"Tortatia/Resources/Options/C-3.png", MoDraw.TortatiaResources.C_3);
            xPackage.AddContent(@"Tortatia/Resources/Options/C-32.png", MoDraw.TortatiaResources.C_32);
            xPackage.AddContent(@"Tortatia/Resources/Options/C-4.png", MoDraw.TortatiaResources.C_4);
            xPackage.AddContent(@"Tortatia/Resources/Options/C-44.png", MoDraw.TortatiaResources.C_44);
            xPackage.AddContent(@"Tortatia/Resources/Options/C-6.png", MoDraw.TortatiaResources.C_6);
            // "C-8" closes the list because of text ordering, even though 44 is a larger number.
            xPackage.AddContent(@"Tortatia/Resources/Options/C-8.png", MoDraw.TortatiaResources.C_8);
            // TitleBlock content is registered under two paths, both pointing at the same
            // resource, so both names load the same picture.
            xPackage.AddContent(@"Tortatia/Resources/Resources_TitleBlock.png", MoDraw.TortatiaResources.Resources_TitleBlock);
            // These are pictures for the shelf support styles, named by support kind.
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/B2BHooked.png", MoDraw.TortatiaResources.B2BHooked);
            // The back-to-back and full-depth styles each come in "Hooked" and "Supported" forms,
            // and every form has its own picture key.
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/B2BSupported.png", MoDraw.TortatiaResources.B2BSupported);
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/FullDepthHooked.png", MoDraw.TortatiaResources.FullDepthHooked);
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/FullDepthSupported.png", MoDraw.TortatiaResources.FullDepthSupported);
            // HOOKED and SUPPORTED are spelled in upper case, unlike the mixed-case entries around
            // them. Callers have to use the spelling shown here, because the string is the key.
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/HOOKED.png", MoDraw.TortatiaResources.HOOKED);
            // In section views, hyphens become underscores: "SS-SECTION-B2B.png" maps to
            // SS_SECTION_B2B.
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/SS-SECTION-B2B.png", MoDraw.TortatiaResources.SS_SECTION_B2B);
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/SS-SECTION-FULL.png", MoDraw.TortatiaResources.SS_SECTION_FULL);
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/SUPPORTED.png", MoDraw.TortatiaResources.SUPPORTED);
            // This path ends in the same file name as "Shelving/GrowRak.png" further down, but it
            // points at a different resource. The folder is the only thing that keeps the two keys
            // apart.
            xPackage.AddContent(@"Tortatia/Resources/ShelfSupport/GrowRak.png", MoDraw.TortatiaResources.ShelfSupport_GrowRak);
            // These are shelf pictures keyed by product code. The file name must match the code
            // used where the picture is looked up.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/4D.310.png", MoDraw.TortatiaResources.Shelf_4D_310);
            // Shelf codes keep their dots in the path, which become underscores in the resource
            // name: "4D.310.png" maps to Shelf_4D_310.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/4D.312.png", MoDraw.TortatiaResources.Shelf_4D_312);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/DryRak.png", MoDraw.TortatiaResources.Shelf_DryRak);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/InfinityTray.png", MoDraw.TortatiaResources.Shelf_InfinityTray);
            // Some codes use a hyphen rather than a dot, as in "4D-1000.png" mapping to
            // Shelf_4D_1000. A lookup must use whichever separator is listed here.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/4D-1000.png", MoDraw.TortatiaResources.Shelf_4D_1000);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/4D-1500.png", MoDraw.TortatiaResources.Shelf_4D_1500);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/4D-500.png", MoDraw.TortatiaResources.Shelf_4D_500);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/F3611FDA.png", MoDraw.TortatiaResources.Shelf_F3611FDA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/F36DTDA.png", MoDraw.TortatiaResources.Shelf_F36DTDA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/F36MSBA.png", MoDraw.TortatiaResources.Shelf_F36MSBA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/F36SDA.png", MoDraw.TortatiaResources.Shelf_F36SDA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/F36STDA.png", MoDraw.TortatiaResources.Shelf_F36STDA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/FS36A.png", MoDraw.TortatiaResources.Shelf_FS36A);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/FS36LBA.png", MoDraw.TortatiaResources.Shelf_FS36LBA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/FS36MSA.png", MoDraw.TortatiaResources.Shelf_FS36MSA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/FS36NSA.png", MoDraw.TortatiaResources.Shelf_FS36NSA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/FS36SA.png", MoDraw.TortatiaResources.Shelf_FS36SA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/FS36SNSA.png", MoDraw.TortatiaResources.Shelf_FS36SNSA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/FS36UDA.png", MoDraw.TortatiaResources.Shelf_FS36UDA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/ID100.png", MoDraw.TortatiaResources.Shelf_ID100);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/ID110.png", MoDraw.TortatiaResources.Shelf_ID110);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L12RODA.png", MoDraw.TortatiaResources.Shelf_L12RODA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/AETEXSTD.png", MoDraw.TortatiaResources.Shelf_AETEXSTD);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/AETEXREC.png", MoDraw.TortatiaResources.Shelf_AETEXREC);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36BBA.png", MoDraw.TortatiaResources.Shelf_L36BBA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36LPF.png", MoDraw.TortatiaResources.Shelf_L36LPF);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36MFBS.png", MoDraw.TortatiaResources.Shelf_L36MFBS);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36PF.png", MoDraw.TortatiaResources.Shelf_L36PF);
            // Hyphens inside longer codes follow the same rule: "L36PHA-DV11.png" maps to
            // Shelf_L36PHA_DV11.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36PHA-DV11.png", MoDraw.TortatiaResources.Shelf_L36PHA_DV11);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36RX.png", MoDraw.TortatiaResources.Shelf_L36RX);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36TTSA.png", MoDraw.TortatiaResources.Shelf_L36TTSA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36UA.png", MoDraw.TortatiaResources.Shelf_L36UA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/L36X.png", MoDraw.TortatiaResources.Shelf_L36X);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LNB36.png", MoDraw.TortatiaResources.Shelf_LNB36);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LONG_GUN_SUPPORT.png", MoDraw.TortatiaResources.Shelf_LONG_GUN_SUPPORT);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LS36A.png", MoDraw.TortatiaResources.Shelf_LS36A);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LS36BRMA.png", MoDraw.TortatiaResources.Shelf_LS36BRMA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LS36LPA.png", MoDraw.TortatiaResources.Shelf_LS36LPA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LS36PHA.png", MoDraw.TortatiaResources.Shelf_LS36PHA);
            // "LS36PHA-P" and "LS36PHA-P2" are separate keys. A caller asking for one never
            // receives the other.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LS36PHA-P.png", MoDraw.TortatiaResources.Shelf_LS36PHA_P);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LS36PHA-P2.png", MoDraw.TortatiaResources.Shelf_LS36PHA_P2);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LS36UD23A.png", MoDraw.TortatiaResources.Shelf_LS36UD23A);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LS36UDA.png", MoDraw.TortatiaResources.Shelf_LS36UDA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LSBRAA.png", MoDraw.TortatiaResources.Shelf_LSBRAA);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LTB19.png", MoDraw.TortatiaResources.Shelf_LTB19);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QRSCDXSH.png", MoDraw.TortatiaResources.Shelf_QRSCDXSH);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QRSCXSH.png", MoDraw.TortatiaResources.Shelf_QRSCXSH);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QRSSH.png", MoDraw.TortatiaResources.Shelf_QRSSH);
            // "QS.HANG", "QS" and the "QS.TM" entries below are all distinct keys. The text after
            // the dot is part of the code, not a file extension.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QS.HANG.png", MoDraw.TortatiaResources.Shelf_QS_HANG);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QS.png", MoDraw.TortatiaResources.Shelf_QS);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSP.png", MoDraw.TortatiaResources.Shelf_QSP);
            // "QS.TM4", "QS.TM6" and "QS.TM8" each need their own entry. A TM number not listed
            // here has no picture.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QS.TM4.png", MoDraw.TortatiaResources.Shelf_QS_TM4);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QS.TM6.png", MoDraw.TortatiaResources.Shelf_QS_TM6);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QS.TM8.png", MoDraw.TortatiaResources.Shelf_QS_TM8);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSC.png", MoDraw.TortatiaResources.Shelf_QSC);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSCx.png", MoDraw.TortatiaResources.Shelf_QSCx);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSF.png", MoDraw.TortatiaResources.Shelf_QSF);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSS.png", MoDraw.TortatiaResources.Shelf_QSS);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSTP.png", MoDraw.TortatiaResources.Shelf_QSTP);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSTPFBD.png", MoDraw.TortatiaResources.Shelf_QSTPFBD);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSTPFBI.png", MoDraw.TortatiaResources.Shelf_QSTPFBI);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSTPFBN.png", MoDraw.TortatiaResources.Shelf_QSTPFBN);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSTPFD.png", MoDraw.TortatiaResources.Shelf_QSTPFD);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSTPFI.png", MoDraw.TortatiaResources.Shelf_QSTPFI);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QSTPFN.png", MoDraw.TortatiaResources.Shelf_QSTPFN);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/WEAPON_SHELF.png", MoDraw.TortatiaResources.Shelf_WEAPON_SHELF);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/GolfBagBase.png", MoDraw.TortatiaResources.Shelf_GolfBagBase);
            // The path name, GolfSupportShelf, and the resource name, Shelf_GolfBagSupport, do not
            // match. The path is what callers use, so it can be changed only together with them.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/GolfSupportShelf.png", MoDraw.TortatiaResources.Shelf_GolfBagSupport);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QS.TRAYs.png", MoDraw.TortatiaResources.Shelf_QS_TRAYs);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/SlidingBDTray.png", MoDraw.TortatiaResources.Shelf_SlidingBDTray);
            // Here the dot is dropped from the resource name instead of being turned into an
            // underscore: "QS.TMHD.png" maps to Shelf_QSTMHD.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/QS.TMHD.png", MoDraw.TortatiaResources.Shelf_QSTMHD);
            // LoopAir, HiBayShelf and HiBayBackShelf have no "Shelf_" prefix in their resource
            // names, even though they are registered under "Shelves/".
            xPackage.AddContent(@"Tortatia/Resources/Shelves/LoopAir.png", MoDraw.TortatiaResources.LoopAir);
            // Here the prefix appears in the path itself, so callers must ask for
            // "Shelf_QSFRSTOPS.png", with the prefix included.
            xPackage.AddContent(@"Tortatia/Resources/Shelves/Shelf_QSFRSTOPS.png", MoDraw.TortatiaResources.Shelf_QSFRSTOPS);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/HiBayShelf.png", MoDraw.TortatiaResources.HiBayShelf);
            xPackage.AddContent(@"Tortatia/Resources/Shelves/HiBayBackShelf.png", MoDraw.TortatiaResources.HiBayBackShelf);
            // These are pictures for each shelving product line.
            xPackage.AddContent(@"Tortatia/Resources/Shelving/4DWideSpan.png", MoDraw.TortatiaResources.Shelving_4DWideSpan);
            // Product line pictures use the "Shelving_" prefix plus the file name without
            // extension. For example, "Galrotor.png" maps to Shelving_Galrotor.
            xPackage.AddContent(@"Tortatia/Resources/Shelving/Galrotor.png", MoDraw.TortatiaResources.Shelving_Galrotor);
            xPackage.AddContent(@"Tortatia/Resources/Shelving/CabinetStyle.png", MoDraw.TortatiaResources.Shelving_CabinetStyle);
            xPackage.AddContent(@"Tortatia/Resources/Shelving/Hybria.png", MoDraw.TortatiaResources.Shelving_Hybria);
            xPackage.AddContent(@"Tortatia/Resources/Shelving/Lockers.png", MoDraw.TortatiaResources.Shelving_Lockers);
            xPackage.AddContent(@"Tortatia/Resources/Shelving/SmartShelf.png", MoDraw.TortatiaResources.Shelving_SmartShelf);
            xPackage.AddContent(@"Tortatia/Resources/Shelving/Dalmeto.png", MoDraw.TortatiaResources.Shelving_Dalmeto);
            xPackage.AddContent(@"Tortatia/Resources/Shelving/GreenRak.png", MoDraw.TortatiaResources.Shelving_GreenRak);
            // This key is separate from "ShelfSupport/GrowRak.png" above, because the two are
            // registered under different folders.
            xPackage.AddContent(@"Tortatia/Resources/Shelving/GrowRak.png", MoDraw.TortatiaResources.Shelving_GrowRak);
            xPackage.AddContent(@"Tortatia/Resources/Shelving/BulkRak.png", MoDraw.TortatiaResources.Shelving_BulkRak);
            // This is the second path for the title block picture. Both lines pass the same
            // resource member, so deleting either line leaves the other path working.
            xPackage.AddContent(@"Tortatia/Resources/TitleBlock.png", MoDraw.TortatiaResources.Resources_TitleBlock);
            // The UI folder holds one entry. A new control picture would go under "Resources/UI/"
            // and need a matching lookup string.
            xPackage.AddContent(@"Tortatia/Resources/UI/DropDown.png", MoDraw.TortatiaResources.UI_DropDown);
            xPackage.AddContent(@"Tortatia/Resources/Unknown.png", MoDraw.TortatiaResources.Resources_Unknown);
            // The three WireBook pictures differ only by the final letter, S, V or W. Each letter
            // is its own key.
            xPackage.AddContent(@"Tortatia/Resources/WireBook_S.png", MoDraw.TortatiaResources.Resources_WireBook_S);
            xPackage.AddContent(@"Tortatia/Resources/WireBook_V.png", MoDraw.TortatiaResources.Resources_WireBook_V);
            xPackage.AddContent(@"Tortatia/Resources/WireBook_W.png", MoDraw.TortatiaResources.Resources_WireBook_W);
            // These are wood finish swatches, keyed by the same code format that wood colors use.
            xPackage.AddContent(@"Tortatia/Resources/Wood/GE.ACAJOU.png", MoDraw.TortatiaResources.Wood_GE_ACAJOU);
            // Wood codes turn their dot into an underscore and take the "Wood_" prefix:
            // "YM.MAPLE.png" maps to Wood_YM_MAPLE.
            xPackage.AddContent(@"Tortatia/Resources/Wood/YA.ANNIG.png", MoDraw.TortatiaResources.Wood_YA_ANNIG);
            xPackage.AddContent(@"Tortatia/Resources/Wood/YB.BLMAP.png", MoDraw.TortatiaResources.Wood_YB_BLMAP);
            xPackage.AddContent(@"Tortatia/Resources/Wood/YH.CHRRY.png", MoDraw.TortatiaResources.Wood_YH_CHRRY);
            xPackage.AddContent(@"Tortatia/Resources/Wood/YM.MAPLE.png", MoDraw.TortatiaResources.Wood_YM_MAPLE);
            // This path sits under "Tortatia/SmartSpace/images" rather than "Resources", so a
            // caller has to use this folder to find it.
            xPackage.AddContent(@"Tortatia/SmartSpace/images/SmartSpace.png", MoDraw.TortatiaResources.SmartSpace);
            // These are lookup tables stored as text files and read at run time by path.
            xPackage.AddContent(@"Tortatia/Tables/BlackProw.txt", MoDraw.TortatiaResources.Table_BlackProw);
            // Dots inside a table name become underscores: "QuadraMobile.Panel.txt" maps to
            // Table_QuadraMobile_Panel.
            xPackage.AddContent(@"Tortatia/Tables/QuadraMobile.Panel.txt", MoDraw.TortatiaResources.Table_QuadraMobile_Panel);
            xPackage.AddContent(@"Tortatia/Tables/ScissorArm.txt", MoDraw.TortatiaResources.Table_ScissorArm);
            // These are locker position pictures for the left, center, right and stand-alone
            // positions.
            xPackage.AddContent(@"Tortatia/Resources/LockerLeft.jpg", MoDraw.TortatiaResources.LockerLeft);
            xPackage.AddContent(@"Tortatia/Resources/LockerCenter.jpg", MoDraw.TortatiaResources.LockerCenter);
            xPackage.AddContent(@"Tortatia/Resources/LockerRight.jpg", MoDraw.TortatiaResources.LockerRight);
            // The stand-alone position is keyed as "LockerIsolated", which completes the four
            // position pictures.
            xPackage.AddContent(@"Tortatia/Resources/LockerIsolated.jpg", MoDraw.TortatiaResources.LockerIsolated);
            // The package is returned to Initialize rather than stored on ProductApp, so each call
            // works on its own new package.
            return xPackage;
        }
    }
}
