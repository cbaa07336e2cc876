/*
 * Code-behind for a user control defined wholly in XAML; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Controls
{
    public partial class CarriageLengthControl : UserControl
    {
        #region Constructors

        public CarriageLengthControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
