using System.Drawing;
using System.Windows.Forms;

namespace Utils.UI
{
    /// <summary>
    /// Shows a picture, fitted to the window.
    /// </summary>
    public class ImageViewerForm : Form
    {
        /// <summary>
        /// Zoom keeps the picture's aspect ratio while fitting it to the window.
        /// </summary>
        private readonly PictureBox pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public ImageViewerForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(800, 600);
            Controls.Add(pictureBox);
        }

        public static void Show(string caption, Image image)
        {
            using (var form = new ImageViewerForm { Text = caption })
            {
                form.pictureBox.Image = image;
                // Modal: returns once the window is closed, then the form is disposed.
                form.ShowDialog();
            }
        }
    }
}
