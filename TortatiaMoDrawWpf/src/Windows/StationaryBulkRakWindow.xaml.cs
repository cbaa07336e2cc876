/*
 * Code-behind for a window defined in XAML; its constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class StationaryBulkRakWindow : Window
    {
        #region Constructors

        public StationaryBulkRakWindow()
        {
            InitializeComponent();
        }

        #endregion
    }
}
