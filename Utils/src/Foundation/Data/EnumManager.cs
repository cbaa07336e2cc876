using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Utils.UI;

namespace Foundation.Data
{
    /// <summary>
    /// A list of codes with their descriptions, read from an XML table with Code and Description
    /// columns, that fills combo boxes and looks descriptions up.
    /// </summary>
    public class EnumManager
    {
        private readonly List<EnumItem> Items = new List<EnumItem>();

        public void Initialize(string xml)
        {
            var dataSet = new DataSet();
            dataSet.ReadXml(new StringReader(xml));
            Items.Clear();
            foreach (DataRow row in dataSet.Tables[0].Rows)
                Items.Add(new EnumItem(row));
        }

        /// <summary>
        /// The box's values are the codes as text.
        /// </summary>
        public void Initialize(ComboBoxControl comboBox)
        {
            comboBox.Clear();
            foreach (var item in Items)
                comboBox.AddItem(item.Code, item.Description);
            comboBox.Fill();
            comboBox.SelectValidItem();
        }

        /// <summary>
        /// The box's values are the codes as numbers.
        /// </summary>
        public void InitializeNum(ComboBoxControl comboBox)
        {
            comboBox.Clear();
            foreach (var item in Items)
                comboBox.AddItem(item.Num, item.Description);
            comboBox.Fill();
            comboBox.SelectValidItem();
        }

        /// <summary>
        /// Empty text when no item has the code.
        /// </summary>
        public string GetDescriptionFromCode(object code)
        {
            var text = Convert.ToString(code, CultureInfo.InvariantCulture);
            return Items.FirstOrDefault(item => item.Code == text)?.Description ?? "";
        }
    }
}
