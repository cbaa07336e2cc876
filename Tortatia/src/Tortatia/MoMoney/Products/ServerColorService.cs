/*
 * Provides color lists, list items and colors by passing each call straight to the shared
 * MoProductDB instance. Every call therefore runs a fresh query, because neither this class nor
 * those methods cache anything.
 */
using Tortatia.Config;
using System.Net.Http;

namespace Tortatia.MoMoney.Products
{
    public class ServerColorService : IColorService
    {
        public MoProductDB.ColorListDTO[] GetColorLists()
        {
            return MoProductDB.Instance.GetColorLists();
        }

        public MoProductDB.ColorListItemDTO[] GetColorListItems()
        {
            return MoProductDB.Instance.GetColorListItems();
        }

        public MoProductDB.ColorDTO[] GetColors()
        {
            return MoProductDB.Instance.GetColors();
        }
    }
}
