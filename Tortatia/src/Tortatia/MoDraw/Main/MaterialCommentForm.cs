using System.Windows.Forms;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Edits a comment line of the BOM: its text and its level. The material is changed only
    /// when the dialog closes with OK.
    /// </summary>
    public class MaterialCommentForm : Form
    {
        private readonly TextBox commentTextBox;
        private readonly NumericUpDown levelUpDown;
        private Material material;

        public MaterialCommentForm()
        {
            Text = "Comment";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            commentTextBox = new TextBox { Multiline = true, Width = 360, Height = 80 };
            levelUpDown = new NumericUpDown { Minimum = 1, Maximum = 9, Width = 60 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Comment:", AutoSize = true }, 0, 0);
            layout.Controls.Add(commentTextBox, 1, 0);
            layout.Controls.Add(new Label { Text = "Level:", AutoSize = true }, 0, 1);
            layout.Controls.Add(levelUpDown, 1, 1);
            layout.Controls.Add(ok, 0, 2);
            layout.Controls.Add(cancel, 1, 2);
            Controls.Add(layout);
            CancelButton = cancel;

            // The handler runs before the dialog closes with OK. Cancel leaves the material
            // unchanged. Initialize must have set the material.
            ok.Click += (sender, args) =>
            {
                material.SetDescription(commentTextBox.Text);
                // The level is always within 1..9, the range of the box.
                material.CommentLevel = (int)levelUpDown.Value;
            };
        }

        public void Initialize(Material material)
        {
            this.material = material;
            commentTextBox.Text = material.Description;
            // The level is clamped because Value throws outside 1..9. A stored level of 0 shows as
            // 1, and OK then saves 1.
            levelUpDown.Value = System.Math.Max(levelUpDown.Minimum, System.Math.Min(levelUpDown.Maximum, material.CommentLevel));
        }
    }
}
