namespace Utils.UI
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// One row of a DataGridControl: its cells as fields, its parent row in the tree, and the
    /// object it shows (Tag). A row with a comment level above 0 is drawn as a comment line.
    /// </summary>
    public class ItemInfo
    {
        public DataGridControl dataGrid;
        public DataGridViewRow Row;
        public ItemInfo Parent;
        public List<FieldInfo> Fields = new List<FieldInfo>();
        public object Tag;
        public bool Expanded = true;
        public int CommentLevel;
        public string Comment;

        public bool IsComment => CommentLevel > 0;

        public DataGridViewCellStyle Style
        {
            get { return Row.DefaultCellStyle; }
            set { Row.DefaultCellStyle = value; }
        }

        /// <summary>
        /// The rows whose parent is this one, in grid order.
        /// </summary>
        public List<ItemInfo> Childs()
        {
            return dataGrid.GetItems().Where(item => item != null && item.Parent == this).ToList();
        }

        public bool IsLastChild(ItemInfo child)
        {
            return Childs().LastOrDefault() == child;
        }

        /// <summary>
        /// Number of ancestors: 0 for a top-level row.
        /// </summary>
        public int GetLevels()
        {
            int levels = 0;
            for (var parent = Parent; parent != null; parent = parent.Parent)
                levels++;
            return levels;
        }

        public FieldInfo GetField(int index)
        {
            return Fields[index];
        }

        public void Expand()
        {
            dataGrid.ShowHideTree(this, true);
        }

        public void Collapse()
        {
            dataGrid.ShowHideTree(this, false);
        }
    }
}
