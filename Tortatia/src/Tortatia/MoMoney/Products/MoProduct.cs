/*
 * Keeps a process-wide list of Generic entries built from the validated rows of the Products table
 * held by MoProductDB. Initialize builds the list once and sets Initialized, and ReInitialize
 * clears the flag to force a rebuild. The three Find methods scan the list in order and return the
 * first hit or null. The list follows GenericNo order with each row's base entry before its
 * variants, so that order decides which entry wins when several match.
 */
using System.Collections.Generic;

using System.Data;

using Utils.Core;

using Serilog;


namespace Tortatia.MoMoney.Products
{
    internal class MoProduct
    {
        private MoProduct() { }

        public static bool Initialized = false;
        public static List<Generic> Generics = new List<Generic>();

        public static Generic FindGeneric(string product)
        {
            foreach (var products in Generics)
            {
                if (products.Match(product))
                {
                    return products;
                }
            }
            return null;
        }

        public static Generic FindGenericFromCode(string code)
        {
            foreach (var products in Generics)
            {
                if (products.Code == code)
                {
                    return products;
                }
            }
            return null;
        }

        public static Generic FindGenericFromFormat(string format)
        {
            foreach (var products in Generics)
            {
                if (products.Format == format)
                {
                    return products;
                }
            }
            return null;
        }

        public static void Initialize()
        {
            if(!Initialized)
            {
                Log.Information("Loading MoProducts ...");
                InitializeProducts();
                Initialized = true;
            }
        }

        public static void InitializeProducts()
        {
            // Clearing first keeps a rebuild from appending duplicates to the entries of an
            // earlier load.
            Generics.Clear();

            MoProductDB.Instance.LoadData();
            MoProductDB.Instance.ReloadPricings();
            MoProductDB.Instance.ReloadExtensions();

            DataRow[] rows;

            DataTable products = MoProductDB.Instance.GetCopyLockedTable("Products");

            // The empty filter selects every row; the second argument sorts them by GenericNo.
            rows = products.Select("", "GenericNo");

            foreach (DataRow row in rows)
            {
                bool validated = Utility.GetBoolean(row["Validated"]);
                string extensionFormat = Utility.GetString(row["ExtensionFormat"]);

                if (validated)
                {
                    Generics.Add(new Generic(row, extensionFormat));

                    // A row with an extension format also gets three more entries with fixed
                    // extension formats, right after its base entry.
                    if (!string.IsNullOrEmpty(extensionFormat))
                    {
                        Generics.Add(new Generic(row, Utility.GetString("{X:00}")));
                        Generics.Add(new Generic(row, Utility.GetString("{X:000}")));
                        Generics.Add(new Generic(row, Utility.GetString("{X:IndexXX}")));
                    }
                }
            }
        }

        public static void ReInitialize()
        {
            Initialized = false;
            Initialize();
        }
    }
}
