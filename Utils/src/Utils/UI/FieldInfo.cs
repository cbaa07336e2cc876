namespace Utils.UI
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// One cell of an ItemInfo row. Editing is true while Text is written from code, so the grid
    /// raises no edit or change notification for that write. In a list cell, Text is the value of
    /// the cell's choice, while the cell holds the choice and shows its label.
    /// </summary>
    public class FieldInfo
    {
        public ItemInfo Item { get; }
        public DataGridViewCell DataGridViewCell { get; }
        public bool Editing { get; private set; }

        public FieldInfo(ItemInfo item, DataGridViewCell cell)
        {
            Item = item;
            DataGridViewCell = cell;
        }

        public string Text
        {
            get
            {
                var text = DataGridViewCell.Value?.ToString();
                return FindChoice(x => x.Text == text)?.Value?.ToString() ?? text;
            }
            set
            {
                Editing = true;
                try
                {
                    DataGridViewCell.Value = (object)FindChoice(x => x.Value?.ToString() == value) ?? value;
                }
                finally
                {
                    Editing = false;
                }
            }
        }

        public bool ReadOnly
        {
            get { return DataGridViewCell.ReadOnly; }
            set { DataGridViewCell.ReadOnly = value; }
        }

        private ColumnStyle.Choice FindChoice(Func<ColumnStyle.Choice, bool> match)
        {
            return (DataGridViewCell as DataGridViewComboBoxCell)?.Items.OfType<ColumnStyle.Choice>().FirstOrDefault(match);
        }
    }
}
