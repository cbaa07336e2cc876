/*
 * Summarizes the bill of materials per room for the "rooms" report table. GetItems walks the BOM
 * in order and tags each material with the current room name. Fill then groups the materials by
 * that name and writes one row per room with weight, list and net prices, discounted price, steel
 * surcharge and total. Initialize must create the table before Fill runs.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Foundation;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoMoney {
    public class MoMoneyRoomsData {
        private readonly Project _currentProject;
        private DataTable _table;

        public MoMoneyRoomsData(Project project) {
            _currentProject = project;
        }

        public void Fill() {
            var quote = _currentProject.BOM;

            foreach (var grp in GetItems().GroupBy(x => x.RoomName)) {

                var row = _table.NewRow();
                var listPrice = grp.Sum(x => x.ListPrice);
                var weight = grp.Sum(x => x.Material.TotalWeight());
                var netPrice = grp.Sum(x => x.NetPrice);
                var discountedPrice = quote.GetDiscountedPrice(listPrice);
                var steelsurcharge = grp.Sum(x => x.Material.GetSteelSurcharge(quote.SteelSurchargePerLb));
                
                // For example, if a room has a list price of 1000 that GetDiscountedPrice turns
                // into 800, a net (resell) price of 200 and a steel surcharge of 50, the total is
                // 800 + 200 + 50 = 1050.
                var total = discountedPrice + netPrice + steelsurcharge;

                row["room"] = grp.Key;
                // Weight is stored as text formatted for the document culture, which is why its
                // column is a string.
                row["weight"] = Unit.FormatWeight(weight, Globalization.GetDocumentCulture());
                row["listprice"] = listPrice;
                row["netprice"] = netPrice;
                // The same global discount is written on every room row.
                row["discount"] = quote.GlobalDiscount();
                row["discountedprice"] = discountedPrice;
                row["steelsurcharge"] = steelsurcharge;
                row["total"] = total;

                _table.Rows.Add(row);
            }
        }

        public DataTable GetDataTable() {
            return _table;
        }

        public string GetTableName() {
            return "rooms";
        }

        public void Initialize(DataSet dataset) {
            _table = dataset.Tables.Add(GetTableName());
            _table.Columns.Add("room");
            _table.Columns.Add("weight", typeof(string));
            _table.Columns.Add("listprice", typeof(decimal));
            _table.Columns.Add("netprice", typeof(decimal));
            _table.Columns.Add("discount", typeof(decimal));
            _table.Columns.Add("discountedprice", typeof(decimal));
            _table.Columns.Add("total", typeof(decimal));
            _table.Columns.Add("steelsurcharge", typeof(decimal));
        }

        private IEnumerable<NamedMaterial> GetItems() {
            // Materials that come before the first room header fall into "Default".
            var roomName = "Default";
            var namedMaterials = new List<NamedMaterial>();
            foreach (var material in _currentProject.BOM.Materials) {

                // A level-1 comment with a non-empty description starts a new room, and the header
                // itself is tagged with that new room. Rooms with the same name anywhere in the
                // BOM merge into one group in Fill, because GroupBy collects all equal keys.
                if (material.CommentLevel == 1 && material.Description != "")
                    roomName = material.Description;
                namedMaterials.Add(new NamedMaterial { Material = material, RoomName = roomName });
            }
            return namedMaterials;
        }

        #region Nested type: NamedMaterial

        private class NamedMaterial {
            public Material Material;
            public string RoomName;

            /// <summary>
            /// Resell materials count only toward NetPrice and all others count only toward
            /// ListPrice, so each material's total lands in exactly one of the two.
            /// </summary>
            public float ListPrice {
                get { return !Material.IsResell() ? Material.TotalPrice() : 0; }
            }

            public float NetPrice {
                get { return Material.IsResell() ? Material.TotalPrice() : 0; }
            }
        }

        #endregion
    }
}
