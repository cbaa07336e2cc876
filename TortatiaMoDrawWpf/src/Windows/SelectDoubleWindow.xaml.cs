/*
 * A dialog for a SelectDoubleViewModel that puts keyboard focus on its text box when it loads, so
 * typing can start at once.
 */
using System.Windows;
using System.Windows.Controls;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class SelectDoubleWindow : Window
    {
        #region Properties

        /// <summary>
        /// Null when DataContext is not a SelectDoubleViewModel.
        /// </summary>
        private Foundation.Windows.SelectDoubleViewModel Context => DataContext as Foundation.Windows.SelectDoubleViewModel;

        #endregion


        #region Constructors

        public SelectDoubleWindow()
        {
            InitializeComponent();
        }

        #endregion


        #region Event Handlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox.Focus();
        }

        #endregion
    }
}
