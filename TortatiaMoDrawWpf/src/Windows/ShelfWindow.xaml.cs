/*
 * Code-behind for a window defined in XAML; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class ShelfWindow : Window
    {
        #region Constructors

        public ShelfWindow()
        {
            InitializeComponent();
        }

        #endregion
    }
}
