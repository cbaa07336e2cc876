/*
 * CheckBox is a facade whose text, checked state, Custom flag, visibility, size and ValueChanged
 * event all live on a platform handler obtained from Platform.Instance when the box is built. The
 * class keeps no state besides that handler.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class CheckBox : Control, CheckBox.ICheckBox
    {
        internal ICheckBox Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public override System.Drawing.Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }
        public string Text { get => Handler.Text; set => Handler.Text = value; }
        public bool Checked { get => Handler.Checked; set => Handler.Checked = value; }
        /// <summary>
        /// Passed straight to the handler; the data-view helpers set it on the box bound to a
        /// CustomView's Custom flag.
        /// </summary>
        public bool Custom { get => Handler.Custom; set => Handler.Custom = value; }

        public CheckBox()
        {
            Handler = Platform.Instance.CreateHandler<ICheckBox>();
        }

        public CheckBox(string text)
            : this()
        {
            Handler.Text = text;
        }
        /// <summary>
        /// Add and remove go to the handler, so the DataView bindings listen to the platform
        /// control itself.
        /// </summary>
        public event ChangeHandler ValueChanged { add => Handler.ValueChanged += value; remove => Handler.ValueChanged -= value; }

        internal interface ICheckBox : IControl
        {
            string Text { get; set; }
            bool Checked { get; set; }
            bool Custom { get; set; }
            event ChangeHandler ValueChanged;
        }
    }
}
