/*
 * Code-behind for a window defined entirely in XAML; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class SlatWallAccessoryPickerWindow : Window
    {
        #region Constructors

        public SlatWallAccessoryPickerWindow()
        {
            InitializeComponent();
        }

        #endregion
    }
}
