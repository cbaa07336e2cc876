/*
 * Builds the "notes" report table with two fixed rows of localized document text: the color
 * disclaimer and the ownership-transfer disclaimer. Both are looked up by key through
 * Globalization.GetDocumentText. Initialize must add the table first.
 */
using System.Data;
using Foundation;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoMoney {
    public class MoMoneyNoteData {
        private DataTable Table;

        public MoMoneyNoteData(Project project) {

        }

        public void Fill() {
            Table.Rows.Add(Globalization.GetDocumentText("Message.ColorDisclaimer"));
            Table.Rows.Add(Globalization.GetDocumentText("Message.Disclaimer.TransferOwnership"));
        }

        public DataTable GetDataTable() {
            return Table;
        }

        public string GetTableName() {
            return "notes";
        }

        public void Initialize(DataSet dataset) {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add("note");
        }
    }
}
