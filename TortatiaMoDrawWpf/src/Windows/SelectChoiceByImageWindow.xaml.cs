/*
 * A modal choice window that brings the current selection into view and gives it focus when it
 * loads. It reports OK or Cancel through DialogResult to the ShowDialog caller, such as
 * ButtonChoiceControl.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class SelectChoiceByImageWindow : Window
    {
        #region Constructors

        public SelectChoiceByImageWindow()
        {
            InitializeComponent();
        }

        #endregion


        #region Callbacks

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            object selectedItem = choicesDataGrid.SelectedItem;

            if (selectedItem is null) return;

            choicesDataGrid.ScrollIntoView(selectedItem);
            // ScrollIntoView only requests the scroll. UpdateLayout forces the row container to be
            // generated so ContainerFromItem can return it rather than null under row
            // virtualization.
            choicesDataGrid.UpdateLayout();

            if (choicesDataGrid.ItemContainerGenerator.ContainerFromItem(selectedItem) is DataGridRow row)
                row.Focus();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        #endregion
    }
}
