/*
 * Edits the bound IDataViewModel through a modal image-choice window. The click handler clones the
 * view model and gives the clone to SelectChoiceByImageWindow. It copies the clone's value back
 * only when the dialog is confirmed, so cancelling leaves the original untouched.
 */
using Tortatia.MoDraw.Wpf.Windows;
using Tortatia.Products.Shared;
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Controls
{
    public partial class ButtonChoiceControl : UserControl
    {
        #region Constructors

        public ButtonChoiceControl()
        {
            InitializeComponent();
        }

        #endregion


        #region Callbacks

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var dataViewModel = (DataContext as IDataViewModel);

            var model = dataViewModel.Clone();

            var window = new SelectChoiceByImageWindow
            {
                DataContext = model
            };

            bool? ok = window.ShowDialog();

            // ShowDialog yields false or null on cancel or close, and only true copies the value
            // back.
            if (ok ?? false)
                dataViewModel.CopyValue(model);
        }

        #endregion
    }
}
