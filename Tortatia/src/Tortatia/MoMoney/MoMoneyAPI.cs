/*
 * Builds a flat product catalogue from MoProduct.Generics and exports it either as a DataTable or
 * as a delimited text file. GenerateCatalog walks the generics and hands each one to the private
 * ExportCatalog. That method picks a builder from the generic's Unit, and every builder appends
 * ProductDescription entries to one shared list. Unit and list generics are turned into concrete
 * materials through Factory.Create. Linear-foot and surface generics are copied with their own
 * price and weight. Both exports rebuild the whole catalogue on every call.
 */
using Tortatia.MoMoney.Products;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Tortatia.MoMoney
{
    /// <summary>
    /// Every member shown is static; Instance is the one shared object created when the type is
    /// initialized.
    /// </summary>
    public class MoMoneyAPI
    {
        /// <summary>
        /// ThreadStatic: the initializer runs only on the thread that first touches the class, so
        /// other threads see false until they set it themselves.
        /// </summary>
        [ThreadStatic]
        public static bool HasExtraPricing = true;
        public static readonly MoMoneyAPI Instance = new MoMoneyAPI();

        /// <summary>
        /// The table lives in a new DataSet. Columns added without a type default to string, so
        /// Weight and Price hold the preformatted WeightText and PriceText rather than numbers. New
        /// and Order are the only typed columns, and they are filled with false and 0 for every
        /// row.
        /// </summary>
        public static DataTable ExportCatalog()
        {
            var DataSet = new DataSet();
            var catalog = DataSet.Tables.Add("Products");
            catalog.Columns.Add("Line");
            catalog.Columns.Add("Family");
            catalog.Columns.Add("Product");
            catalog.Columns.Add("DescriptionEN");
            catalog.Columns.Add("DescriptionFR");
            catalog.Columns.Add("Unit");
            catalog.Columns.Add("Weight");
            catalog.Columns.Add("Price");
            catalog.Columns.Add("New", typeof(bool));
            catalog.Columns.Add("Order", typeof(int));

            // Only rows with a positive price and an English description are kept; ExportCsv
            // applies no such filter.
            var products = GenerateCatalog().Where(x => x.Price > 0 && !string.IsNullOrEmpty(x.DescriptionEn));
            foreach (var product in products)
            {
                // NewRow only builds a row with the table's schema. The row belongs to the table
                // only after Rows.Add below, so skipping that call drops it.
                var row = catalog.NewRow();
                row.SetField("Line", product.Line);
                row.SetField("Family", product.Family);
                row.SetField("Product", product.Product);
                row.SetField("DescriptionEN", product.DescriptionEn);
                row.SetField("DescriptionFR", product.DescriptionFr);
                row.SetField("Unit", product.Unit);
                row.SetField("Weight", product.WeightText);
                row.SetField("Price", product.PriceText);
                row.SetField("New", false);
                row.SetField("Order", 0);
                catalog.Rows.Add(row);
            }

            return catalog;
        }

        /// <summary>
        /// Values are not quoted or escaped, so a description containing the separator shifts its
        /// columns. The file is written as UTF-8 and is overwritten if it exists.
        /// </summary>
        public static void ExportCsv(string filename, string separator = "\t")
        {
            var sb = new StringBuilder();
            var products = GenerateCatalog();

            // The eight header names match, in order, the eight values written for each product
            // below, so keep the two arrays in step.
            string[] headers = { "Format", "DescriptionEn", "DescriptionFr", "Product", "Price", "Weight", "Inst. Fix", "Inst. Var"};
            sb.AppendLine(string.Join(separator, headers));

            foreach (var product in products)
            {
                // Format and both descriptions come from the generic, not from the resolved
                // product. All 40 carriages built from one "I:" format therefore share those three
                // columns and differ only in Product and the numbers.
                string[] line = {
                    product.GenericProduct, 
                    product.GenericDescriptionEn, 
                    product.GenericDescriptionFr, 
                    product.Product,
                    $"{product.Price}",
                    $"{product.Weight}",
                    $"{product.InstallationFixe}",
                    $"{product.InstallationVariable}"
                };
                sb.AppendLine(string.Join(separator, line));
            }

            // Encoding.UTF8 makes WriteAllText write a byte order mark at the start of the file.
            File.WriteAllText(filename, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// A comma decimal separator from the culture is changed to a point, for example 3.5 gives
        /// "03.500" in any culture.
        /// </summary>
        public static string Format00_000(float value) {
            return $"{value:00.000}".Replace(",", ".");
        }

        /// <summary>
        /// Works like Format00_000 with three integer digits, so 3.5 gives "003.500". Values of
        /// 1000 or more keep all their digits, so 1234.5 gives "1234.500".
        /// </summary>
        public static string Format000_000(float value)
        {
            return $"{value:000.000}".Replace(",", ".");
        }

        /// <summary>
        /// A new list is built on each call. Its order follows MoProduct.Generics, and within a
        /// list generic it follows that generic's pricing rows.
        /// </summary>
        public static List<ProductDescription> GenerateCatalog()
        {
            var products = new List<ProductDescription>();
            foreach (var generic in MoProduct.Generics)
            {
                // This calls the private two-argument ExportCatalog overload, not the public
                // DataTable method of the same name.
                ExportCatalog(products, generic);
            }
            return products;
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "ac" gives "???". A null line matches no case,
        /// so it also gives "???".
        /// </summary>
        public static string GetFamily(string line)
        {
            switch (line)
            {
                case "AC":
                    return "Accessory";
                case "AE":
                    return "Galrotor";
                case "AP":
                    return "Art Panel";
                case "AR":
                    return "Art Rack";
                case "CS":
                    return "Cabinet Style";
                case "GR":
                    return "Gun Rack";
                case "HD":
                    return "Heavy Duty";
                case "MB":
                    return "Meuble";
                case "ME":
                    return "Telletra";
                case "QL":
                    return "Quadral";
                case "QM":
                    return "QuadraMobile";
                case "QU":
                    return "Quad";
                case "SS":
                    return "SmartShelf";
                case "ST":
                    return "SmartTrack";
                case "VK":
                    return "Viking";
                case "MU":
                    return "ModulArt";
                case "EL":
                    return "SafeAisle®";
                case "4D":
                    return "4D";
                case "SR":
                    return "SAFERAK®";
                case "RR":
                    return "RACK&ROLL 16";
                case "SL":
                    return "Light Duty";
                case "SP":
                    return "SmartSpace Plus";
                case "HB":
                    return "HI-BAY";
                // An empty line maps to an empty family, while an unknown code maps to "???".
                case "":
                    return "";
            }
            return "???";
        }

        /// <summary>
        /// Generics that are resold, or whose Unit is not handled below, contribute no entries to
        /// the list.
        /// </summary>
        static void ExportCatalog(List<ProductDescription> products, Generic generic)
        {
            // Resold items are left out of the catalogue.
            if (generic.Resell)
            {
                return;
            }
            // Unit values not listed here add nothing.
            switch (generic.Unit)
            {
                // Exact and FirstBigger take the same path: one product per pricing row.
                case UnitEnum.Exact:
                    ExportCatalogList(products, generic);
                    break;
                case UnitEnum.FirstBigger:
                    ExportCatalogList(products, generic);
                    break;
                case UnitEnum.LinearFeet:
                    ExportCatalogLinearFeet(products, generic);
                    break;
                case UnitEnum.Surface:
                    ExportCatalogSurface(products, generic);
                    break;
                case UnitEnum.Unit:
                    ExportCatalogUnit(products, generic);
                    break;
            }
        }

        /// <summary>
        /// Adds a single entry copied from the generic with its own price, weight and default
        /// install time. No markup or extra is applied.
        /// </summary>
        static void ExportCatalogLinearFeet(List<ProductDescription> products, Generic generic)
        {
            products.Add(new ProductDescription
            {
                Line = generic.Line,
                Family = GetFamily(generic.Line),
                Product = generic.Format,
                DescriptionEn = generic.DescriptionEN,
                DescriptionFr = generic.DescriptionFR,
                Unit = "Linear Foot",
                Weight = generic.Weight,
                Price = generic.Price,
                GenericDescriptionEn = generic.DescriptionEN,
                GenericDescriptionFr = generic.DescriptionFR,
                GenericProduct = generic.Format,
                InstallationTime = generic.GetInstallationTimeDefault(),
                InstallationCode = generic.Install,
                InstallationFixe = generic.InstFixe,
                InstallationVariable = generic.InstVariable
            });
        }

        /// <summary>
        /// Each pricing row becomes a lookup code from the generic's Code and that row's H, L and
        /// P. That code is resolved to a product name and then to a material. The "I:" test sits
        /// inside the loop, so an empty Pricing list adds nothing, not even the carriage grid.
        /// </summary>
        static void ExportCatalogList(List<ProductDescription> products, Generic generic)
        {
            foreach (var pricing in generic.Pricing)
            {
                var code = new LookupCode(generic.Code, pricing.H, pricing.L, pricing.P);
                // A format with an "I:" placeholder emits the full carriage grid once, on the
                // first pricing row.
                if (generic.Format.Contains("I:"))
                {
                    ExportCatalogTelletraCarriages(products, generic);
                    // Leaving the loop here keeps later pricing rows from adding the 40-carriage
                    // grid again.
                    break;
                } else
                {
                    var lookup = generic.CreateLookup(code);
                    var productCode = generic.GetProductName(lookup);
                    ExportCatalogProduct(products, generic, productCode);
                }

            }
        }

        /// <summary>
        /// Only these three placeholders are replaced, for example "{L:#N}" becomes "06363" and
        /// "{P:8TH}" becomes "120". Any other text in the format reaches Factory.Create unchanged.
        /// </summary>
        static void ExportCatalogTelletraCarriage(List<ProductDescription> products, Generic generic, string length, string depth)
        {
            string product = generic.Format;
            product = product.Replace("{L:#N}", length);
            product = product.Replace("{P:8TH}", depth);
            // The I:XX placeholder is filled with a fixed run of zeros for every catalogue
            // carriage.
            product = product.Replace("{I:XX}", "000000000000000000000000000000000000000000000000000000");
            ExportCatalogProduct(products, generic, product);
        }

        /// <summary>
        /// Lengths form the outer loop, so entries come grouped by length, with depth changing
        /// fastest.
        /// </summary>
        static void ExportCatalogTelletraCarriages(List<ProductDescription> products, Generic generic)
        {
            // Fixed grid: 5 lengths by 8 depths gives 40 products per call.
            var lengths = new[] { "06363", "06963", "07563", "08163", "10863" };
            var depths = new[] {"120", "160", "180", "200", "240", "300", "360", "480"};
            foreach(var length in lengths)
            {
                foreach(var depth in depths)
                {
                    // Set before each Factory.Create call for this generic.
                    generic.Reload = false;
                    ExportCatalogTelletraCarriage(products, generic, length, depth);
                }
            }
        }

        /// <summary>
        /// Factory.Create supplies the line, product code, price, weight and install time. The
        /// generic supplies its descriptions and install codes. Family follows the material's Line,
        /// which may differ from the generic's. Unit is "Unit" here, so entries from Exact and
        /// FirstBigger generics also show "Unit".
        /// </summary>
        static void ExportCatalogProduct(List<ProductDescription> products, Generic generic, string product)
        {
            // The new descriptions are passed through DescriptionFormat.Format, while the generic
            // descriptions copied beside them are left as they are.
            var mat = Factory.Create(product);
            products.Add(new ProductDescription {
                Line = mat.Line,
                Family = GetFamily(mat.Line),
                Product = mat.Product,
                DescriptionEn = DescriptionFormat.Format(mat.DescriptionEN),
                DescriptionFr = DescriptionFormat.Format(mat.DescriptionFR),
                Unit = "Unit",
                Weight = mat.Weight,
                Price = mat.Price,
                GenericDescriptionEn = generic.DescriptionEN,
                GenericDescriptionFr = generic.DescriptionFR,
                GenericProduct = generic.Format,
                InstallationTime = mat.Time,
                InstallationCode = generic.Install,
                InstallationFixe = generic.InstFixe,
                InstallationVariable = generic.InstVariable
            });
        }

        /// <summary>
        /// Of the builders in this class, only this one applies Markup and ExtraPrice itself. The
        /// resulting price is stored as a single entry per square foot.
        /// </summary>
        static void ExportCatalogSurface(List<ProductDescription> products, Generic generic)
        {
            // Markup is a fraction, for example 0.25 with price 10 and extra 2 gives 10 × 1.25 + 2
            // = 14.5. A zero base price stays 0, so the extra is not added on its own.
            var markup = 1f + generic.Markup;
            var extra = generic.ExtraPrice;
            // The zero test is exact, so any non-zero base price, however small, still gets the
            // markup and the extra.
            var price = generic.Price == 0 ? 0 : ((generic.Price * markup) + extra);

            products.Add(new ProductDescription
            {
                Line = generic.Line,
                Family = GetFamily(generic.Line),
                Product = generic.Format,
                DescriptionEn = generic.DescriptionEN,
                DescriptionFr = generic.DescriptionFR,
                Unit = "Square Foot",
                Weight = generic.Weight,
                Price = price,
                GenericDescriptionEn = generic.DescriptionEN,
                GenericDescriptionFr = generic.DescriptionFR,
                GenericProduct = generic.Format,
                InstallationTime = generic.GetInstallationTimeDefault(),
                InstallationCode = generic.Install,
                InstallationFixe = generic.InstFixe,
                InstallationVariable = generic.InstVariable
            });
        }

        /// <summary>
        /// The generic's Format is used directly as the product code. This yields exactly one
        /// entry, whatever the Pricing rows hold.
        /// </summary>
        static void ExportCatalogUnit(List<ProductDescription> products, Generic generic)
        {
            ExportCatalogProduct(products, generic, generic.Format);
        }
    }
}
