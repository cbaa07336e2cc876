/*
 * Fills the "messages" report table with one row per message that MessageManager.Instance returns
 * for printing. Each row stores the message's type description, image bytes and title. Initialize
 * must add the table before Fill runs.
 */
using System.Data;
using MoDraw;
using Tortatia.MoDraw.Main;
using Utils.Core;

namespace Tortatia.MoMoney {
    public class MoMoneyMessageData {
        private DataTable Table;

        public MoMoneyMessageData(Project project) {

        }

        public void Fill() {
            foreach(var message in MessageManager.Instance.GetPrintingMessages()) {
                // The three values map by position to the type, image and message columns created
                // in Initialize.
                Table.Rows.Add(message.GetTypeDescription(), message.GetImageBytes(), message.Title);
            }
        }

        public DataTable GetDataTable() {
            return Table;
        }

        public string GetTableName() {
            return "messages";
        }

        public void Initialize(DataSet dataset) {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add("type");
            Table.Columns.Add("image", typeof(byte[]));
            Table.Columns.Add("message");
        }
    }
}
