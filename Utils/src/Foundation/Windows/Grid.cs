/*
 * Grid forwards its columns, items, current value and change event to a platform handler created
 * from Platform.Instance in the constructor; the class keeps no data of its own.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class Grid : Control, Grid.IGrid
    {
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public override Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }
        /// <summary>
        /// Untyped; callers cast it to whatever they stored.
        /// </summary>
        public object Value { get => Handler.Value; set => Handler.Value = value; }

        internal IGrid Handler { get; }

        public Grid()
        {
            Handler = Platform.Instance.CreateHandler<IGrid>();
        }

        public void AddColumn(string title)
        {
            Handler.AddColumn(title);
        }

        /// <summary>
        /// The values arrive as one params array and are handed on as that array, together with the
        /// tag.
        /// </summary>
        public void AddItem(object tag, params object[] values)
        {
            Handler.AddItem(tag, values);
        }

        public event ChangeHandler ValueChanged { add => Handler.ValueChanged += value; remove => Handler.ValueChanged -= value; }

        internal interface IGrid : IControl
        {
            object Value { get; set; }
            void AddColumn(string title);
            void AddItem(object tag, params object[] values);
            event ChangeHandler ValueChanged;
        }
    }
}
