namespace Utils.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// One cell of an ItemInfo row. Editing is true while Text is written from code, so the grid
    /// raises no edit or change notification for that write.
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
            get { return DataGridViewCell.Value?.ToString(); }
            set
            {
                Editing = true;
                try
                {
                    DataGridViewCell.Value = value;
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
    }
}
