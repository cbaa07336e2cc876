using System.Drawing;
using System.Windows.Forms;

namespace Utils.UI
{
    /// <summary>
    /// Lets the user choose one of a list of pictures with their captions; SelectedItem is the
    /// index of the chosen one, in the order of AddItem.
    /// </summary>
    public class ImageChooserForm : Form
    {
        private readonly ListView itemsListView;
        private readonly ImageList images = new ImageList { ImageSize = new Size(64, 64), ColorDepth = ColorDepth.Depth32Bit };

        public ImageChooserForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(560, 420);
            // HideSelection off keeps the chosen item shown as selected while the focus is on the
            // buttons.
            itemsListView = new ListView { Dock = DockStyle.Fill, LargeImageList = images, MultiSelect = false, HideSelection = false };
            itemsListView.DoubleClick += (sender, args) =>
            {
                // A double click closes with OK only when an item is selected; with none the form
                // stays open.
                if (SelectedItem >= 0) DialogResult = DialogResult.OK;
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // With right-to-left flow, cancel, added first, sits at the right edge and OK to its
            // left.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(itemsListView);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public int SelectedItem
        {
            // -1 when nothing is selected; MultiSelect is off, so there is at most one index.
            get { return itemsListView.SelectedIndices.Count > 0 ? itemsListView.SelectedIndices[0] : -1; }
        }

        public void SetTitle(string title)
        {
            Text = title;
        }

        public void AddItem(Image image, string text)
        {
            // A null image becomes a 1×1 bitmap so every item still has its own image, and the
            // last image index always equals the new item's position.
            images.Images.Add(image ?? new Bitmap(1, 1));
            itemsListView.Items.Add(new ListViewItem(text, images.Images.Count - 1));
        }

        public void SelectItem(int index)
        {
            // Indexes out of range, -1 included, are ignored and leave the selection as it is.
            if (index >= 0 && index < itemsListView.Items.Count)
                itemsListView.Items[index].Selected = true;
        }
    }
}
