/*
 * Serves the moproducts database through one shared instance, using two access styles. Discount
 * tables live in a DataSet driven by DatabaseService adapters; they are reloaded before each read
 * and filtered with DataTable expressions. Other tables are read with Dapper into DTOs, and
 * install, pricing, extension and discount-name results stay cached in fields until a reload
 * replaces them. Migrate is a one-shot routine: it recomputes every product's install formula,
 * writes all formulas in one transaction, dumps a tab-separated report to the desktop and ends the
 * process.
 */
using Dapper;
using Tortatia.Config;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Utils.Database;
namespace Tortatia.MoMoney.Products
{
    public class MoProductDB : DatabaseService, IMoProductDB
    {
        #region Singleton
        /// <summary>
        /// Created eagerly and exposed as the interface type. The constructor is private, so this
        /// is the only instance.
        /// </summary>
        public static readonly IMoProductDB Instance = new MoProductDB();

        /// <summary>
        /// Handed to the base class through the GetDataSet override, so base loading and saving
        /// work on this set.
        /// </summary>
        private readonly DataSet dsMoProducts = new DataSet();

        /// <summary>
        /// These explicit implementations forward interface calls to the DatabaseService versions.
        /// </summary>
        void IMoProductDB.LoadData()
        {
            base.LoadData();
        }

        void IMoProductDB.SaveData()
        {
            base.SaveData();
        }

        void IMoProductDB.ReloadTable(string tableName)
        {
            base.ReloadTable(tableName);
        }
        #endregion


        /// <summary>
        /// Registers one adapter per table. GetDiscounts and GetDiscountDates read "New_Discount"
        /// and "Discount_Date" by these exact names.
        /// </summary>
        private MoProductDB()
        {
            this.InitializeConnection(AllConfigs.GetConnectionString("moproducts"));
            this.Adapters.Add(new DatabaseAdapter(this, "New_Discount"));
            this.Adapters.Add(new DatabaseAdapter(this, "Discount_Date"));
            this.Adapters.Add(new DatabaseAdapter(this, "Products"));
            this.Adapters.Add(new DatabaseAdapter(this, "Pricing"));
            this.Adapters.Add(new DatabaseAdapter(this, "Parameters"));
            this.Adapters.Add(new DatabaseAdapter(this, "Extensions"));
        }

        public override DataSet GetDataSet()
        {
            return GetProductsDataSet();
        }

        /// <summary>
        /// Reloads the table first so that results reflect the database, not an earlier fill. Keeps
        /// open-ended rows (null Expiration) and rows expiring after the start of lastModified's
        /// day; a row expiring exactly at that midnight is excluded.
        /// </summary>
        public DiscountDate[] GetDiscountDates(DateTime lastModified)
        {
            base.ReloadTable("Discount_Date");
            DataTable dt = GetProductsDataSet().Tables["Discount_Date"];
            // The date is written in invariant culture between # delimiters, as DataTable filter
            // expressions require.
            string filter = "Expiration > #" + lastModified.Date.ToString(CultureInfo.InvariantCulture) + "# OR Expiration IS NULL";
            var discountDates = this.SelectDataRows(dt, filter).Select((DataRow dateRow) =>
            {
                DiscountDate resultDate = new DiscountDate();
                resultDate.Expiration = dateRow.Field<DateTime?>("Expiration");
                // Field<double> on a non-nullable type throws if a surcharge cell is null, so
                // every surcharge column must hold a value.
                resultDate.SteelSurchargeCAD = (float)dateRow.Field<double>("SteelSurchargeCAD");
                resultDate.SteelSurchargeUSD = (float)dateRow.Field<double>("SteelSurchargeUSD");
                resultDate.SteelSurchargeEUR = (float)dateRow.Field<double>("SteelSurchargeEUR");
                return resultDate;
            });
            return discountDates.ToArray();
        }

        /// <summary>
        /// Expands into one unit per unexpired date row, per discount row linked to that date
        /// through DateID, per discount code. For example, 2 dates with 3 rows each and 4 codes
        /// give 24 units. Each code's Code must also be a column of New_Discount holding that
        /// territory's discount.
        /// </summary>
        public DiscountUnit[] GetDiscounts(DateTime lastModified)
        {
            List<DiscountUnit> list = new List<DiscountUnit>();
            // Both tables are reloaded because the result joins them.
            base.ReloadTable("New_Discount");
            base.ReloadTable("Discount_Date");
            DataTable discountTable = GetProductsDataSet().Tables["New_Discount"];
            DataTable dateTable = GetProductsDataSet().Tables["Discount_Date"];
            var discountCodes = MoMoneyDB.Instance.GetDiscountInfos();
            string filter = "Expiration > #" + lastModified.Date.ToString(CultureInfo.InvariantCulture) + "# OR Expiration IS NULL";
            foreach (DataRow dateRow in this.SelectDataRows(dateTable, filter))
            {
                uint id = dateRow.Field<uint>("ID");
                // The inner filter links discount rows to the current date row by its numeric ID.
                foreach (DataRow row in this.SelectDataRows(discountTable, $"DateID = {id}"))
                {
                    foreach (var discountCode in discountCodes)
                    {
                        DiscountUnit unit = new DiscountUnit();
                        unit.Expiration = dateRow.Field<DateTime?>("Expiration");
                        unit.Territory = discountCode.Code;
                        unit.ProductLine = row.Field<string>("Line");
                        unit.VolumeMinimum = (float)row.Field<double>("VolMin");
                        unit.VolumeMaximum = (float)row.Field<double>("VolMax");
                        unit.Discount = (float)row.Field<double>(discountCode.Code);

                        list.Add(unit);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Loaded once, on the first call. Later calls return the same array, and nothing in this
        /// class resets it.
        /// </summary>
        public DiscountName[] GetDiscountNames()
        {
            if (DiscountNames == null)
            {
                using (IDbConnection connection = CreateConnection())
                {
                    DiscountNames = connection.Query<DiscountName>(
                        "SELECT Code, Name FROM moproducts.discounts"
                    ).ToArray();
                }
            }
            return DiscountNames;
        }

        /// <summary>
        /// Returns the shared set itself, not a copy. Use GetCopyLockedTable for a detached table.
        /// </summary>
        public DataSet GetProductsDataSet()
        {
            return dsMoProducts;
        }

        public DataTable GetCopyLockedTable(string tableName)
        {
            // Tables[name] yields null for an unknown name, and that null is passed to CopyLocked
            // as is.
            DataTable dt = GetProductsDataSet().Tables[tableName];
            return DatabaseService.CopyLocked(dt);
        }


        /// <summary>
        /// Lazy caches in which null means "not loaded yet". Get methods fill them on first use and
        /// Reload methods replace them wholesale.
        /// </summary>
        protected InstallDTO[] InstallDTOs;
        protected ProductDTO[] ProductDTOs;
        protected PricingDTO[] PricingDTOs;
        protected ExtensionDTO[] ExtensionDTOs;
        protected DiscountName[] DiscountNames;

        public InstallDTO[] GetInstall()
        {
            if (InstallDTOs == null)
            {
                using (IDbConnection connection = CreateConnection())
                {
                    InstallDTOs = connection.Query<InstallDTO>(
                        "SELECT * FROM moproducts.install"
                    ).ToArray();
                }
            }
            return InstallDTOs;
        }

        /// <summary>
        /// Replaces the whole pricing cache with every row of the table. Filtering by code happens
        /// later, in memory.
        /// </summary>
        public void ReloadPricings()
        {
            IDbConnection connection = CreateConnection();
            PricingDTOs = connection.Query<PricingDTO>(
                "SELECT * FROM moproducts.pricing"
            ).ToArray();
        }

        /// <summary>
        /// Loads all pricings on first use, then filters by Code. Each call returns a new array,
        /// which is empty when no row matches.
        /// </summary>
        public PricingDTO[] GetPricings(string code)
        {
            if (PricingDTOs == null)
            {
                ReloadPricings();
            }
            return PricingDTOs.Where(x => x.Code == code).ToArray();
        }

        public void ReloadExtensions()
        {
            using (IDbConnection connection = CreateConnection())
            {
                ExtensionDTOs = connection.Query<ExtensionDTO>(
                    "SELECT * FROM moproducts.extensions"
                ).ToArray();
            }
        }

        /// <summary>
        /// Writes only to the database and leaves ExtensionDTOs untouched. GetExtensions keeps
        /// returning the old list until ReloadExtensions runs. Backticks quote the column names in
        /// MySQL syntax, where Index is a reserved word.
        /// </summary>
        public void AddExtension(ExtensionDTO extension)
        {
            using (IDbConnection connection = CreateConnection())
            {
                connection.Execute(
                    "INSERT INTO moproducts.extensions (`Code`, `Extension`, `Index`) VALUES (@Code, @Extension, @Index)",
                    new { extension.Code, extension.Extension, extension.Index }
                );
            }
        }

        /// <summary>
        /// Only the ID is used to select the row, and the other fields of the argument are ignored.
        /// As with inserts, the cache is not updated.
        /// </summary>
        public void DeleteExtension(ExtensionDTO extension)
        {
            using (IDbConnection connection = CreateConnection())
            {
                connection.Execute(
                    "DELETE FROM moproducts.extensions WHERE ID = @ID",
                    new { extension.ID }
                );
            }
        }

        /// <summary>
        /// Same lazy load-then-filter pattern as GetPricings, keyed on Code.
        /// </summary>
        public ExtensionDTO[] GetExtensions(string code)
        {
            if (ExtensionDTOs == null)
            {
                ReloadExtensions();
            }
            return ExtensionDTOs.Where(x => x.Code == code).ToArray();
        }

        /// <summary>
        /// The color queries below are not cached, so each call queries the database again.
        /// </summary>
        public ColorListDTO[] GetColorLists()
        {
            using (IDbConnection connection = CreateConnection())
            {
                return connection.Query<ColorListDTO>(
                    "SELECT Id, Name FROM moproducts.colorlists"
                ).ToArray();
            }
        }

        public ColorListItemDTO[] GetColorListItems()
        {
            using (IDbConnection connection = CreateConnection())
            {
                return connection.Query<ColorListItemDTO>(
                    "SELECT Id, ColorListId, ColorId FROM moproducts.colorlistitems"
                ).ToArray();
            }
        }

        public ColorDTO[] GetColors()
        {
            using (IDbConnection connection = CreateConnection())
            {
                // Only rows with Active = 1 are returned.
                return connection.Query<ColorDTO>(
                    "SELECT Id, Name, DescriptionEN, DescriptionFR, Serie, Discontinued, DiscontinuedSince, Notes FROM moproducts.colors WHERE Active = 1"
                ).ToArray();
            }
        }

        /// <summary>
        /// Reads all products, replaces each InstallFormula with one built from its fixed and
        /// variable install values, and logs each product. It then commits all formulas and writes
        /// the report. The report lines are built after the formulas are recomputed, so the Formula
        /// column shows the new values.
        /// </summary>
        public void Migrate()
        {
            #region Main

            using (IDbConnection connection = CreateConnection())
            {
                StringBuilder sb = new StringBuilder();

                var installInfos = connection.Query<InstallDTO>(
                    "SELECT * FROM moproducts.install"
                ).ToList();

                var products = connection.Query<ProductDTO>(
                    "SELECT * FROM moproducts.products"
                ).ToList();

                var prods = products.Where(x => string.IsNullOrEmpty(x.InstallFormula)).ToList();

                MigrateOldInfos(products);

                // The header is tab-separated and matches the column order of each product line
                // below.
                sb.AppendLine("Validated\tFormat\tUnit\tInstall\tInstFixe\tInstVariable\tFormula");
                foreach (var product in products)
                {
                    Log.Information($"\t{product.Validated}\t{product.Format}\t{product.Unit}\t{product.Install}\t{product.InstFixe}\t{product.InstVariable}\t{product.InstallFormula}");
                    sb.AppendLine($"{product.Validated}\t{product.Format}\t{product.Unit}\t{product.Install}\t{product.InstFixe}\t{product.InstVariable}\t{product.InstallFormula}");
                }

                UpdateFormulas(connection, products);

                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                Log.Information("Finished");
                // The report goes to the current user's desktop as times.csv, replacing any
                // existing file.
                File.WriteAllText(Path.Combine(desktopPath, "times.csv"), sb.ToString());

                // Terminates the whole process with exit code 0, so code after a call to Migrate
                // never runs.
                Environment.Exit(0);
            }

            #endregion
        }

        /// <summary>
        /// Opens the connection explicitly because BeginTransaction needs an open connection. Sends
        /// one UPDATE per product, keyed by GenericNo, and commits only after all succeed. If any
        /// Execute throws, the transaction is disposed without a commit and the changes roll back.
        /// </summary>
        private void UpdateFormulas(IDbConnection connection, List<ProductDTO> products)
        {
            connection.Open();
            using (IDbTransaction transaction = connection.BeginTransaction())
            {
                foreach (var product in products)
                {
                    connection.Execute(
                        @"UPDATE moproducts.products SET InstallFormula = @formula WHERE GenericNo = @genericNo",
                        new { genericNo = product.GenericNo, formula = product.InstallFormula },
                        transaction
                    );
                }
                transaction.Commit();
                connection.Close();
            }
        }

        /// <summary>
        /// Overwrites InstallFormula in place for every product, including products that already
        /// had one.
        /// </summary>
        private void MigrateOldInfos(List<ProductDTO> products)
        {
            foreach (var product in products)
            {
                product.InstallFormula = GetFormula(product);
            }

        }

        /// <summary>
        /// Alternative derivation: builds each product's formula from the install table row matched
        /// by its classified install code.
        /// </summary>
        private void MigrateCodeInstall(List<ProductDTO> products, List<InstallDTO> installInfos)
        {
            foreach (var product in products)
            {
                product.InstallFormula = GetCodeInstallFormula(product, installInfos);
            }
        }

        /// <summary>
        /// Classifies the product, finds the first install row with that code, and also overwrites
        /// product.Install with it. Without a matching row, the existing formula is returned. The
        /// unit code picks the shape; for example "/H" with Inst_h 4 gives "15", and "PH" with
        /// Inst_h 30 gives "PL / 0.5". Invariant formatting keeps '.' as the decimal separator.
        /// </summary>
        private static string GetCodeInstallFormula(ProductDTO product, List<InstallDTO> installInfos)
        {
            string installCode = GetCodeInstall(product);
            var installInfo = installInfos.FirstOrDefault(x => x.Install == installCode);
            string varName = GetVarName(product);

            if (installInfo == null)
            {
                return product.InstallFormula;
            }

            product.Install = installInfo.Install;

            string formula;
            switch (installInfo.UniteInst)
            {
                case "/H":
                    formula = FormattableString.Invariant($"{1d / installInfo.Inst_h * 60d}");
                    break;
                case "PH":
                    formula = FormattableString.Invariant($"{varName} / {installInfo.Inst_h / 60d}");
                    break;
                case "P2H":
                    formula = FormattableString.Invariant($"{varName} / {installInfo.Inst_h / 60d}");
                    break;
                case "H/9P":
                    // Example: InstBase 1 and Inst_h 0.5 with a surface product give "60 + (S /
                    // 9.0) * 30".
                    formula = FormattableString.Invariant($"{installInfo.InstBase * 60} + ({varName} / 9.0) * {installInfo.Inst_h * 60d}");
                    break;
                case "H":
                    formula = FormattableString.Invariant($"{installInfo.Inst_h * 60d}");
                    break;
                case "M":
                    formula = FormattableString.Invariant($"{installInfo.Inst_h}");
                    break;
                case "DEFAULT":
                    formula = $"??";
                    break;
                default:
                    formula = FormattableString.Invariant($"{installInfo.Inst_h * 60d}");
                    break;
            }
            return formula;
        }

        /// <summary>
        /// Returns the variable name a formula uses for the product's quantity. Units other than
        /// linear feet and surface get "?", so their formulas contain a literal "?".
        /// </summary>
        private static string GetVarName(ProductDTO product)
        {
            switch (product.Unit)
            {
                case UnitEnum.LinearFeet:
                    return "PL";
                case UnitEnum.Surface:
                    return "S";
                case UnitEnum.FirstBigger:
                case UnitEnum.Parent:
                case UnitEnum.Unit:
                case UnitEnum.Exact:
                default:
                    return "?";
            }
        }

        /// <summary>
        /// Rules are tested in order and the first match wins, so order matters. "QS.BRE" is caught
        /// before the general "QS" shelf rule, and an "F" format with a French description starting
        /// with DIVISEUR goes to QSDIV before the "F" shelf rule. Prefix tests ignore case, but the
        /// " SHELF" tests are case-sensitive. A null Format would throw.
        /// </summary>
        private static string GetCodeInstall(ProductDTO product)
        {
            /************************************
             * Step in order of cases
             ************************************/

            product.DescriptionEN ??= string.Empty;
            // Null descriptions become empty strings, also changing the product itself, so the
            // StartsWith and Contains calls below cannot throw.
            product.DescriptionFR ??= string.Empty;

            // 1. ADJ MODEL (ADJFL..)
            if (product.Format.StartsWith("ADJFL", StringComparison.OrdinalIgnoreCase))
            {
                return "ADJFL";
            }
            // 2. RSR
            if (product.Format.StartsWith("RSR", StringComparison.OrdinalIgnoreCase))
            {
                return "RAIL";
            }
            if (product.Format.StartsWith("RINOXSR", StringComparison.OrdinalIgnoreCase))
            {
                return "RAIL";
            }
            // 3. Trak
            if (product.Format.StartsWith("MEXTRPTA", StringComparison.OrdinalIgnoreCase))
            {
                return "TRAK";
            }
            // 4. Quadral-Fix
            if (product.Format.StartsWith("66.722.303", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("66.722.418", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("66.722.014", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("66.722.211", StringComparison.OrdinalIgnoreCase))
            {
                return "QUADRAL";
            }
            // 5. INT. LINEAR SHELVING UNIT QUADRAL (QLSS.., QLSA.., QLSM..)
            if (product.Format.StartsWith("QLSS", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("QLSA", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("QLSM", StringComparison.OrdinalIgnoreCase))
            {
                return "QUADRAL";
            }
            // 6. BREAK OUT Model (QS.BRE..)
            if (product.Format.StartsWith("QS.BRE", StringComparison.OrdinalIgnoreCase))
            {
                return "SMART";
            }
            // 11. WHEELABLE INCLINE RAMP
            if (product.Format.StartsWith("RAMP", StringComparison.OrdinalIgnoreCase))
            {
                return "RAMP";
            }
            // 12. QS Cross Border Rail
            if (product.Format.StartsWith("QS.XSBDT", StringComparison.OrdinalIgnoreCase))
            {
                return "QSXB";
            }
            // 13. BACK PANEL
            if (product.Format.StartsWith("QS.BP", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("QS.FBP", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("QS.FLATBP", StringComparison.OrdinalIgnoreCase))
            {
                return "DOS";
            }

            // 15. FIXED PANEL FOR DIAGONAL POST
            if (product.Format.StartsWith("240.", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("MPFX", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("MPME", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("MPWFX", StringComparison.OrdinalIgnoreCase) ||
                product.Format.StartsWith("MPWME", StringComparison.OrdinalIgnoreCase))
            {
                return "PANN";
            }

            // 16. DIVIDERS
            if (product.Format.StartsWith("F", StringComparison.OrdinalIgnoreCase) && product.DescriptionFR.StartsWith("DIVISEUR", StringComparison.OrdinalIgnoreCase))
            {
                return "QSDIV";
            }
            if (product.Format.StartsWith("QRCX", StringComparison.OrdinalIgnoreCase) || 
                product.Format.StartsWith("QS.TMDIV", StringComparison.OrdinalIgnoreCase) || 
                product.Format.StartsWith("QS.DIV", StringComparison.OrdinalIgnoreCase))
            {
                return "QSDIV";
            }
            // 19. SP Model
            if (product.Format.StartsWith("QS", StringComparison.OrdinalIgnoreCase) && product.DescriptionEN.Contains(" SHELF"))
            {
                return "SMART";
            }
            // This rule tests the French description for " SHELF" and is reached only by formats
            // no earlier rule claimed.
            if ((product.Format.StartsWith("AE", StringComparison.OrdinalIgnoreCase) || product.Format.StartsWith("L", StringComparison.OrdinalIgnoreCase) || product.Format.StartsWith("F", StringComparison.OrdinalIgnoreCase)) && product.DescriptionFR.Contains(" SHELF"))
            {
                return "RAYON";
            }

            // No rule matched. GetCodeInstallFormula then looks up a null install code.
            return null;
        }

        /// <summary>
        /// Builds the formula from the product's stored fixed and variable install values. An
        /// Install of "M" keeps them as they are, and any other value multiplies them by 60. Unit,
        /// FirstBigger and Exact get only the fixed part, linear feet and surface get a linear
        /// expression, and Parent and any other unit get "0".
        /// </summary>
        private string GetFormula(ProductDTO product)
        {
            var valid = new[] { "H", "L", "P" };
            var vars = Generic.GetVariables(product.Format).Where(x => valid.Contains(x)).ToList();
            var firstVariable = vars.ElementAtOrDefault(0);
            var secondVariable = vars.ElementAtOrDefault(1);

            double mult = product.Install == "M" ? 1 : 60;
            // Rounding to 3 decimals removes float-to-double noise. For example, 0.1f times 60 is
            // about 6.0000000894, which becomes 6.
            var instFixe = Math.Round(product.InstFixe * mult, 3);
            var instVariable = Math.Round(product.InstVariable * mult, 3);
            string formula = "0";
            switch (product.Unit)
            {
                case UnitEnum.Unit:
                    formula = FormattableString.Invariant($"{instFixe}");
                    break;
                case UnitEnum.LinearFeet:
                    formula = GetFormula("PL", instFixe, instVariable);
                    break;
                case UnitEnum.Surface:
                    formula = GetFormula("S", instFixe, instVariable);
                    break;
                case UnitEnum.FirstBigger:
                    formula = FormattableString.Invariant($"{instFixe}");
                    break;
                case UnitEnum.Exact:
                    formula = FormattableString.Invariant($"{instFixe}");
                    break;
                case UnitEnum.Parent:
                    break;
                default:
                    break;
            }

            return formula;
        }

        /// <summary>
        /// Leaves out zero terms and adds parentheses only when both terms are present. For
        /// example, (PL, 5, 2) gives "5 + (PL * 2)", (PL, 0, 2) gives "PL * 2", (PL, 5, 0) gives
        /// "5", and all zero gives "0".
        /// </summary>
        private static string GetFormula(string varName, double instFixe, double instVariable)
        {
            var list = new List<string>();

            if (instFixe != 0)
            {
                list.Add(FormattableString.Invariant($"{instFixe}"));
            }

            if (instVariable != 0)
            {
                string text = FormattableString.Invariant($"{varName} * {instVariable}");
                if (instFixe != 0)
                {
                    text = "(" + text + ")";
                }
                list.Add(text);
            }

            if (list.Any())
            {
                return String.Join(" + ", list);
            }

            return "0";
        }

        /// <summary>
        /// Filled by Dapper from SELECT *, so property names must match column names. UniteInst
        /// picks the formula shape and Install is the lookup code in GetCodeInstallFormula.
        /// </summary>
        public class InstallDTO
        {
            public string UniteInst { get; set; }
            public int Ordre { get; set; }
            public float InstBase { get; set; }
            public string Install { get; set; }
            public float Inst_h { get; set; }
            public string Dims { get; set; }
            public string Description { get; set; }
            public string Codes { get; set; }
        }

        /// <summary>
        /// Row of moproducts.products. Migration reads Format, Unit, Install, InstFixe and
        /// InstVariable, rewrites InstallFormula, and uses GenericNo as the update key.
        /// </summary>
        public class ProductDTO
        {
            public int GenericNo { get; set; }
            public bool Validated { get; set; }
            public string Category { get; set; }
            public string Code { get; set; }
            public string Lookup { get; set; }
            public string Format { get; set; }
            public UnitEnum Unit { get; set; }
            public double Price { get; set; }
            public double Weight { get; set; }
            public string DescriptionEN { get; set; }
            public string DescriptionFR { get; set; }
            public bool Resell { get; set; }
            public int Type { get; set; }
            public string Line { get; set; }
            public double Markup { get; set; }
            public double ExtraPrice { get; set; }
            public double Discount { get; set; }
            public string ExtensionFormat { get; set; }
            public string ExtraPricing { get; set; }
            public string Install { get; set; }
            public bool Painted { get; set; }
            public string Labels { get; set; }
            public string ConstraintH { get; set; }
            public string ConstraintL { get; set; }
            public string ConstraintP { get; set; }
            public bool Revision { get; set; }
            public float InstFixe { get; set; }
            public float InstVariable { get; set; }
            public float MinimumH { get; set; }
            public float MaximumH { get; set; }
            public float MinimumL { get; set; }
            public float MaximumL { get; set; }
            public float MinimumP { get; set; }
            public float MaximumP { get; set; }
            public bool SteelSurcharge { get; set; }
            public string Product2Id { get; set; }
            public int ProductType { get; set; }
            public double PriceMultiplierType2 { get; set; }
            /// <summary>
            /// Text expression in which PL or S stands for the quantity.
            /// </summary>
            public string InstallFormula { get; set; }
            public int ColorListId { get; set; }
        }

        /// <summary>
        /// Row of moproducts.pricing. GetPricings selects rows by Code.
        /// </summary>
        public class PricingDTO
        {
            public int PricingNo { get; set; }
            public string Code { get; set; }
            public string DescriptionEN { get; set; }
            public string DescriptionFR { get; set; }
            public float H { get; set; }
            public float L { get; set; }
            public float P { get; set; }
            public float Price { get; set; }
            public float Weight { get; set; }
            public int Unit { get; set; }
            public int ProductType { get; set; }
        }

        /// <summary>
        /// ID identifies the row for DeleteExtension, and Code groups rows for GetExtensions.
        /// </summary>
        public class ExtensionDTO
        {
            public int ID { get; set; }
            public string Code { get; set; }
            public string Extension { get; set; }
            public string Index { get; set; }
        }

        /// <summary>
        /// The following DTOs match the explicit column lists in the color queries, so a renamed
        /// column needs both sides changed.
        /// </summary>
        public class ColorListDTO
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        public class ColorListItemDTO
        {
            public int Id { get; set; }
            public int ColorListId { get; set; }
            public int ColorId { get; set; }
        }

        /// <summary>
        /// Only rows flagged Active in the database are loaded into this type.
        /// </summary>
        public class ColorDTO
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string DescriptionEN { get; set; }
            public string DescriptionFR { get; set; }
            public string Serie { get; set; }
            public bool Discontinued { get; set; }
            public DateTime? DiscontinuedSince { get; set; }
            public string Notes { get; set; }
        }
    }
}
