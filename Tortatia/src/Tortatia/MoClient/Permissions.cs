/*
 * Collects permission names as read-only static strings, grouped by product family. Each value is
 * the same text as its field name. Each family has a bare entry, such as PROD_MOBILE, and product
 * entries that extend it with a suffix. A permissions string can be checked against them with
 * UserInfos.HasPermission, which matches whole entries exactly.
 */
namespace Tortatia.MoClient
{
    /// <summary>
    /// The fields are static readonly rather than const, so code compiled against them reads the
    /// value when it runs.
    /// </summary>
    public static class Permissions
    {
        // Products/Mobile Storage
        public static readonly string PROD_MOBILE             = "PROD_MOBILE";
        /// <summary>
        /// PROD_MOBILE and its sub-entries are separate strings, and matching is exact, so holding
        /// PROD_MOBILE_QUADRAL does not grant PROD_MOBILE.
        /// </summary>
        public static readonly string PROD_MOBILE_QUADRAL     = "PROD_MOBILE_QUADRAL";
        public static readonly string PROD_MOBILE_SMARTGLIDE  = "PROD_MOBILE_SMARTGLIDE";

        /// <summary>
        /// The three SMARTSPACE variants differ only in suffix and are separate permissions.
        /// </summary>
        public static readonly string PROD_MOBILE_SMARTSPACE_2M  = "PROD_MOBILE_SMARTSPACE_2M";
        public static readonly string PROD_MOBILE_SMARTSPACE_2MA = "PROD_MOBILE_SMARTSPACE_2MA";
        public static readonly string PROD_MOBILE_SMARTSPACE_2P  = "PROD_MOBILE_SMARTSPACE_2P";
        public static readonly string PROD_MOBILE_TELLETRA        = "PROD_MOBILE_TELLETRA";

        /// <summary>
        /// The three SAFEAISLE levels are independent strings; no ordering between them exists
        /// here.
        /// </summary>
        public static readonly string PROD_MOBILE_SAFEAISLE_SAFEST = "PROD_MOBILE_SAFEAISLE_SAFEST";
        public static readonly string PROD_MOBILE_SAFEAISLE_INTERMEDIATE = "PROD_MOBILE_SAFEAISLE_INTERMEDIATE";
        public static readonly string PROD_MOBILE_SAFEAISLE_BASIC = "PROD_MOBILE_SAFEAISLE_BASIC";

        /// <summary>
        /// RACKNROLL has two variants, each its own permission.
        /// </summary>
        public static readonly string PROD_MOBILE_RACKNROLL_8MA = "PROD_MOBILE_RACKNROLL_8MA";
        public static readonly string PROD_MOBILE_RACKNROLL_8P = "PROD_MOBILE_RACKNROLL_8P";

        public static readonly string PROD_MOBILE_GREENRAK = "PROD_MOBILE_GREENRAK";
        public static readonly string PROD_MOBILE_GROWNROLL = "PROD_MOBILE_GROWNROLL";
        public static readonly string PROD_MOBILE_BULKNROLL = "PROD_MOBILE_BULKNROLL";
        public static readonly string PROD_MOBILE_HD16MA = "PROD_MOBILE_HD16MA";
        /// <summary>
        /// GEN1 and GEN2 are distinct entries, so holding one generation does not imply the other.
        /// </summary>
        public static readonly string PROD_MOBILE_SAFERAK_32P_GEN1 = "PROD_MOBILE_SAFERAK_32P_GEN1";
        public static readonly string PROD_MOBILE_SAFERAK_32P_GEN2 = "PROD_MOBILE_SAFERAK_32P_GEN2";
        public static readonly string PROD_MOBILE_SAFERAK_60P = "PROD_MOBILE_SAFERAK_60P";


        // Products/Shelving Storage
        public static readonly string PROD_SHELVING = "PROD_SHELVING";
        /// <summary>
        /// Shelving product entries start with PROD_SHELVING_, after the bare PROD_SHELVING family
        /// entry.
        /// </summary>
        public static readonly string PROD_SHELVING_SMARTSHELF = "PROD_SHELVING_SMARTSHELF";
        public static readonly string PROD_SHELVING_GALROTOR  = "PROD_SHELVING_GALROTOR";
        public static readonly string PROD_SHELVING_CABINETSTYLE = "PROD_SHELVING_CABINETSTYLE";
        public static readonly string PROD_SHELVING_BULKRAK    = "PROD_SHELVING_BULKRAK";

	    /// <summary>
	    /// These shelving entries are the same kind of string constant as those above.
	    /// </summary>
	    public static readonly string PROD_SHELVING_4DWIDESPAN  = "PROD_SHELVING_4DWIDESPAN";
	    public static readonly string PROD_SHELVING_LIGHTDUTY   = "PROD_SHELVING_LIGHTDUTY";
	    public static readonly string PROD_SHELVING_GROWRAK     = "PROD_SHELVING_GROWRAK";
	    public static readonly string PROD_SHELVING_HIBAY       = "PROD_SHELVING_HIBAY";
	    public static readonly string PROD_SHELVING_TBASE       = "PROD_SHELVING_TBASE";
	    public static readonly string PROD_SHELVING_PALLETRACKING = "PROD_SHELVING_PALLETRACKING";
	    public static readonly string PROD_SHELVING_HYBRIACURVE = "PROD_SHELVING_HYBRIACURVE";

		/// <summary>
		/// PROD_SHELVING_WITHDRAWERS is also under the shelving prefix.
		/// </summary>
		public static readonly string PROD_SHELVING_WITHDRAWERS = "PROD_SHELVING_WITHDRAWERS";


        // Products/Lockers
		public static readonly string PROD_LOCKERS = "PROD_LOCKERS";
		/// <summary>
		/// Locker entries share the PROD_LOCKERS_ prefix with the family entry above.
		/// </summary>
		public static readonly string PROD_LOCKERS_EVIDENCE = "PROD_LOCKERS_EVIDENCE";
		public static readonly string PROD_LOCKERS_GEAR = "PROD_LOCKERS_GEAR";
		public static readonly string PROD_LOCKERS_ATHLETIC = "PROD_LOCKERS_ATHLETIC";
		public static readonly string PROD_LOCKERS_PERSONAL = "PROD_LOCKERS_PERSONAL";

        // Cabinets
		public static readonly string PROD_CABINET             = "PROD_CABINET";
		/// <summary>
		/// Cabinets have a single product entry besides the family name; workbenches have only a
		/// family name.
		/// </summary>
		public static readonly string PROD_CABINET_LIGHTDUTY   = "PROD_CABINET_LIGHTDUTY";

        // Workbenches
		public static readonly string PROD_WORKBENCH = "PROD_WORKBENCH";


		// Hanging Storage Storage
		public static readonly string PROD_HANGING_STORAGE = "PROD_HANGING_STORAGE";
	    /// <summary>
	    /// Hanging storage entries extend PROD_HANGING_STORAGE with a product suffix.
	    /// </summary>
	    public static readonly string PROD_HANGING_STORAGE_MODULART = "PROD_HANGING_STORAGE_MODULART";
	    public static readonly string PROD_HANGING_STORAGE_ARTRACK = "PROD_HANGING_STORAGE_ARTRACK";
		public static readonly string PROD_HANGING_STORAGE_PULLOUT = "PROD_HANGING_STORAGE_PULLOUT";
		public static readonly string PROD_HANGING_STORAGE_STATICSCREEN = "PROD_HANGING_STORAGE_STATICSCREEN";


// Carts
		public static readonly string PROD_CARTS = "PROD_CARTS";
		/// <summary>
		/// Cart entries follow the same prefix rule as the other families.
		/// </summary>
		public static readonly string PROD_CARTS_CASTERS = "PROD_CARTS_CASTERS";
		public static readonly string PROD_CARTS_DRYCART = "PROD_CARTS_DRYCART";
		public static readonly string PROD_CARTS_DRYINGCART = "PROD_CARTS_DRYINGCART";
		public static readonly string PROD_CARTS_VEGCART = "PROD_CARTS_VEGCART";
	}
}
