/*
 * Dialog that lists the caller's Layers with every entry preselected and, when OK is clicked,
 * copies the texts of the selected rows into SelectedLayers.
 */
using System;
using System.Windows.Forms;
using Utils.Core;

namespace Foundation.Canvas
{
    public partial class LayerListForm : Form
    {
        public GenericCollection<string> Layers = new GenericCollection<string>();
        public GenericCollection<string> SelectedLayers = new GenericCollection<string>();

        public LayerListForm()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
        }

        private void CmdOkClick(object sender, EventArgs e)
        {
            // Cleared first so repeated OK clicks do not duplicate names; Cancel leaves the
            // earlier contents in place.
            SelectedLayers.Clear();
            foreach (ListViewItem ListViewItem in lvLayers.SelectedItems)
            {
                SelectedLayers.Add(ListViewItem.Text);
            }
        }

        private void NewLayterListFormLoad(object sender, EventArgs e)
        {
            lvLayers.Items.Clear();
            foreach (string Layer in Layers)
            {
                lvLayers.Items.Add(Layer);
            }
            // Selection runs after all items are added, so every layer starts selected.
            foreach (ListViewItem LvLayer in lvLayers.Items)
            {
                LvLayer.Selected = true;
            }
        }
    }
}
