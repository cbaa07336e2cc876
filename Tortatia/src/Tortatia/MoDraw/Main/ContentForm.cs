using System.IO;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// The pictures of the current project: lists them with a preview, adds picture files (to the
    /// current room) and removes the chosen one.
    /// </summary>
    public class ContentForm : Form
    {
        private readonly ListBox contentsListBox;
        private readonly PictureBox previewPictureBox;

        public ContentForm()
        {
            Text = "Pictures";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(640, 420);

            contentsListBox = new ListBox { Dock = DockStyle.Left, Width = 220 };
            previewPictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            // With no selection the cast yields null, which clears the preview.
            contentsListBox.SelectedIndexChanged += (sender, args) =>
                previewPictureBox.Image = (contentsListBox.SelectedItem as ContentItem)?.Content.GetImage();

            var add = new Button { Text = "Add ...", AutoSize = true };
            var remove = new Button { Text = "Remove", AutoSize = true };
            // Close and Escape both return OK. Additions and removals reach the project
            // immediately, not when the dialog closes.
            var close = new Button { Text = "Close", DialogResult = DialogResult.OK, AutoSize = true };
            add.Click += (sender, args) => AddPicture();
            remove.Click += (sender, args) => RemovePicture();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(close);
            buttons.Controls.Add(remove);
            buttons.Controls.Add(add);
            Controls.Add(previewPictureBox);
            Controls.Add(contentsListBox);
            Controls.Add(buttons);
            CancelButton = close;

            // The list is a copy of the project's contents at this moment; Initialize rebuilds it
            // after every change.
            Initialize();
        }

        public void Initialize()
        {
            contentsListBox.Items.Clear();
            foreach (ProjectContent content in MoDrawMain.Instance.Project.Contents)
            {
                contentsListBox.Items.Add(new ContentItem { Content = content });
            }
        }

        private void AddPicture()
        {
            using (var dialog = new OpenFileDialog { Filter = "Pictures|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files|*.*" })
            {
                // A cancelled file dialog leaves the project and the list unchanged.
                if (dialog.ShowDialog() != DialogResult.OK) return;
                // The whole file is read into memory, and only its name, without the folder, is
                // kept.
                MoDrawMain.Instance.Project.AddContent(Path.GetFileName(dialog.FileName), File.ReadAllBytes(dialog.FileName));
            }
            // Rebuilding the list clears the selection.
            Initialize();
        }

        private void RemovePicture()
        {
            // Does nothing when no picture is selected.
            if (!(contentsListBox.SelectedItem is ContentItem item)) return;
            MoDrawMain.Instance.Project.Contents.Remove(item.Content);
            // The rebuilt list has no selection, so the removed picture's preview is cleared here.
            previewPictureBox.Image = null;
            Initialize();
        }

        /// <summary>
        /// Wraps a ProjectContent so the list shows, for example, "logo.png (Kitchen)".
        /// </summary>
        private class ContentItem
        {
            public ProjectContent Content;

            public override string ToString()
            {
                return Content.Name + " (" + Content.RoomName + ")";
            }
        }
    }
}
