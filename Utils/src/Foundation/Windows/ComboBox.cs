/*
 * ComboBox holds only a platform handler from Platform.Instance. It forwards its selection, choice
 * list, visibility and size to that handler and exposes the handler's ValueChanged event.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Foundation.Windows
{
    public class ComboBox : Control, ComboBox.IComboBox
    {
        internal IComboBox Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public override System.Drawing.Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }
        /// <summary>
        /// Typed as object; callers cast it to the value type of the choices.
        /// </summary>
        public object SelectedValue { get => Handler.SelectedValue; set => Handler.SelectedValue = value; }

        public ComboBox()
        {
            Handler = Platform.Instance.CreateHandler<IComboBox>();
        }

        /// <summary>
        /// Hands the list to the handler; CreateComboBox reselects the view's value right after
        /// each call.
        /// </summary>
        public void SetChoices(IList<IChoice> choices)
        {
            Handler.SetChoices(choices);
        }
        public event ChangeHandler ValueChanged { add => Handler.ValueChanged += value; remove => Handler.ValueChanged -= value; }

        internal interface IComboBox : IControl
        {
            object SelectedValue { get; set; }
            void SetChoices(IList<IChoice> choices);
            event ChangeHandler ValueChanged;
        }
    }
}
