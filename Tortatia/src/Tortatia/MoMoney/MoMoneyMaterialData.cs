/*
 * Flattens the project's bill of materials into the "material" report table. It writes one row per
 * valid material, followed by one row per valid sub-material of that material. The id, parentid
 * and childno columns let the report rebuild the two-level tree. Initialize must create the table
 * in the DataSet before Fill is called, because Fill and AddMaterial write into it.
 */
using System.Data;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoMoney {
    public class MoMoneyMaterialData {
        private readonly Project Project;

        private DataTable Table;

        public MoMoneyMaterialData(Project project) {
            Project = project;
        }

        public void Fill() {
            foreach (var material in Project.BOM.Materials.GetValidMaterials()) {
                // The parent's id will equal the current row count, because AddMaterial assigns id
                // = Rows.Count just before adding. The children reuse this value as parentid. For
                // example, on an empty table a material with two valid sub-materials gives ids 0,
                // 1 and 2, all with parentid 0 and childno 0, 1 and 2, and the next material
                // starts at id 3.
                var parentRowIndex = Table.Rows.Count;
                // Only this one level of sub-materials is written, and the parent row carries the
                // same childcount as its children.
                var childrens = material.SubMaterials.GetValidMaterials();
                AddMaterial(material, parentRowIndex, 0, childrens.Count);
                var childnum = 1;

                foreach (var children in childrens) {
                    AddMaterial(children, parentRowIndex, childnum, childrens.Count);
                    childnum++;
                }
            }
        }

        public DataTable GetDataTable() {
            return Table;
        }

        public string GetTableName() {
            return "material";
        }

        public void Initialize(DataSet dataset) {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add("id", typeof(int));
            Table.Columns.Add("parentid", typeof(int));
            Table.Columns.Add("childno", typeof(int));
            Table.Columns.Add("childcount", typeof(int));
            Table.Columns.Add("line", typeof(int));
            Table.Columns.Add("qty", typeof(int));
            Table.Columns.Add("product");
            Table.Columns.Add("color");
            Table.Columns.Add("description");
            Table.Columns.Add("unit_weight", typeof(decimal));
            Table.Columns.Add("unit_price", typeof(decimal));
            Table.Columns.Add("s");
            Table.Columns.Add("customex", typeof(bool));
            Table.Columns.Add("total_price", typeof(decimal));
            Table.Columns.Add("discount_line", typeof(decimal));
            Table.Columns.Add("product_line");
        }

        private void AddMaterial(Material material, int parent, int childnum,
            int childcount) {
            // A null result means no discount is set for this product line, and discount_line is
            // then written as 0.
            var discount = Project.BOM.DiscountCollection.GetDiscount(material.ProductLine);

            var row = Table.NewRow();

            row["id"] = Table.Rows.Count;
            row["parentid"] = parent;
            row["childno"] = childnum;
            row["childcount"] = childcount;
            row["line"] = material.LineNum;
            row["qty"] = material.Count;
            row["product"] = material.Product;
            row["color"] = material.Color;
            row["description"] = material.GetDescriptionWithColor(Project);
            row["unit_weight"] = material.UnitWeight();
            row["unit_price"] = material.UnitPrice();
            // An S value of "R" is written as "B"; any other value is copied unchanged.
            row["s"] = material.S() == "R" ? "B" : material.S();
            row["total_price"] = material.TotalPrice();
            row["customex"] = material.CustomEx;
            row["discount_line"] = (discount == null) ? 0f : discount.Value;
            row["product_line"] = DiscountName.GetDescription(material.ProductLine);

            Table.Rows.Add(row);

        }
    }
}
