using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utils.UI;

namespace Foundation.Data
{
    /// <summary>
    /// A list of codes with their descriptions (markets, chances of success, cultures), read from
    /// an XML table whose rows hold a Code and a Description.
    /// </summary>
    public class EnumManager
    {
        private DataTable Table = new DataTable();

        public IEnumerable<EnumItem> Items
        {
            get { return Table.Rows.Cast<DataRow>().Select(row => new EnumItem(row)); }
        }

        public void Initialize(string xml)
        {
            var dataSet = new DataSet();
            dataSet.ReadXml(new StringReader(xml));
            Table = dataSet.Tables[0];
        }

        /// <summary>
        /// Fills the combo box with the codes as keys and the translated descriptions as texts.
        /// </summary>
        public void Initialize(ComboBoxControl comboBox)
        {
            comboBox.Clear();
            foreach (EnumItem item in Items)
            {
                comboBox.AddItem(item.Code, Globalization.GetText(item.Description));
            }
            comboBox.Fill();
        }

        /// <summary>
        /// Same as Initialize, with the codes read as numbers.
        /// </summary>
        public void InitializeNum(ComboBoxControl comboBox)
        {
            comboBox.Clear();
            foreach (EnumItem item in Items)
            {
                comboBox.AddItem(item.Num, Globalization.GetText(item.Description));
            }
            comboBox.Fill();
        }

        /// <summary>
        /// The item of the code; an unknown code gives an item whose texts are empty.
        /// </summary>
        public EnumItem GetItem(string code)
        {
            return new EnumItem(Table.Rows.Cast<DataRow>().FirstOrDefault(row => row["Code"].ToString() == code));
        }

        public string GetDescriptionFromCode(string code)
        {
            return GetItem(code).Description;
        }

        public string GetDescriptionFromCode(int code)
        {
            return GetDescriptionFromCode(code.ToString());
        }
    }
}
