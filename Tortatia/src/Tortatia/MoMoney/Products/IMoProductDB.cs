using System;
using System.Data;

namespace Tortatia.MoMoney.Products
{
    /// <summary>
    /// The product database as its callers reach it through MoProductDB.Instance: products,
    /// pricings, extensions, install times, discounts and colours.
    /// </summary>
    public interface IMoProductDB
    {
        /// <summary>
        /// LoadData and SaveData cover the whole database; the Reload methods refresh one table or
        /// list.
        /// </summary>
        void LoadData();
        void SaveData();
        void ReloadTable(string tableName);
        DataTable GetCopyLockedTable(string tableName);

        DiscountDate[] GetDiscountDates(DateTime lastModified);
        DiscountUnit[] GetDiscounts(DateTime lastModified);
        DiscountName[] GetDiscountNames();

        /// <summary>
        /// The DTO types are nested in MoProductDB, so this interface depends on that class.
        /// </summary>
        MoProductDB.InstallDTO[] GetInstall();

        void ReloadPricings();
        MoProductDB.PricingDTO[] GetPricings(string code);

        void ReloadExtensions();
        void AddExtension(MoProductDB.ExtensionDTO extension);
        void DeleteExtension(MoProductDB.ExtensionDTO extension);
        MoProductDB.ExtensionDTO[] GetExtensions(string code);

        MoProductDB.ColorListDTO[] GetColorLists();
        MoProductDB.ColorListItemDTO[] GetColorListItems();
        MoProductDB.ColorDTO[] GetColors();
    }
}
