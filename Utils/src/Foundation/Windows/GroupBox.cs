/*
 * GroupBox wraps a platform handler that holds a caption and child controls. Its three
 * constructors chain, so the handler is created before the caption is set and before a first
 * control is added.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class GroupBox : Control, GroupBox.IGroupBox
    {
        internal IGroupBox Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public string Text { get => Handler.Text; set => Handler.Text = value; }

        public override Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }

        public GroupBox()
        {
            Handler = Platform.Instance.CreateHandler<IGroupBox>();
        }
        public GroupBox(string text)
            : this()
        {
            Handler.Text = text;
        }
        /// <summary>
        /// Convenience form: a caption plus one child, added through AddControl.
        /// </summary>
        public GroupBox(string text, Control control)
            : this(text)
        {
            AddControl(control);
        }

        /// <summary>
        /// Hands the child to the handler; nothing here checks it for null.
        /// </summary>
        public void AddControl(Control control)
        {
            Handler.AddControl(control);
        }

        internal interface IGroupBox : IControl
        {
            string Text { get; set; }
            void AddControl(Control control);
        }
    }
}
