/*
 * A text-entry dialog whose text box casing follows the Casing setting of its SelectTextViewModel.
 * UpdateCasing maps that setting onto TextBox.CharacterCasing. It runs both when the DataContext
 * changes and when the window loads, so the setting applies whichever comes first; the load
 * handler then focuses the text box.
 */
using System.Windows;
using System.Windows.Controls;
using Foundation.Windows;
using Window = System.Windows.Window;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class SelectTextWindow : Window
    {
        #region Properties

        private Foundation.Windows.SelectTextViewModel Context => DataContext as Foundation.Windows.SelectTextViewModel;

        #endregion


        #region Methods


        private void UpdateCasing()
        {
            // These guards let the DataContextChanged call run before the view model or the
            // TextBox field is available.
            if (Context is null) return;
            if (TextBox is null) return;

            switch (Context.Casing)
            {
                case SelectTextViewModel.CasingEnum.Normal:
                    TextBox.CharacterCasing = System.Windows.Controls.CharacterCasing.Normal;
                    break;

                case SelectTextViewModel.CasingEnum.Upper:
                    TextBox.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
                    break;

                case SelectTextViewModel.CasingEnum.Lower:
                    TextBox.CharacterCasing = System.Windows.Controls.CharacterCasing.Lower;
                    break;
            }
        }

        #endregion


        #region Constructors

        public SelectTextWindow()
        {
            InitializeComponent();
        }

        #endregion


        #region Event Handlers

        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateCasing();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateCasing();
            TextBox.Focus();
        }

        #endregion
    }
}
