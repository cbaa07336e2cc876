/*
 * NumberView edits a whole number in a TextBox and, on each change, shows text that int.TryParse
 * rejects in white on red.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class NumberView : View
    {
        /// <summary>
        /// Reads parse as int: "12" reads 12, while "abc" or an empty box reads 0.
        /// </summary>
        public float Value { get => int.TryParse(TextBox.Text, out int d) ? d : 0; set => TextBox.Text = $"{value}"; }

        TextBox TextBox { get; }

        public NumberView()
        {
            TextBox = new TextBox();
            TextBox.TextChanged += Validate;
        }

        public override Foundation.Windows.Control CreateControl()
        {
            return TextBox;
        }

        void Validate()
        {
            bool ok = int.TryParse(TextBox.Text, out int d);
            TextBox.ForeColor = ok ? Color.Empty : Color.White;
            TextBox.BackColor = ok ? Color.Empty : Color.Red;
        }
    }
}
