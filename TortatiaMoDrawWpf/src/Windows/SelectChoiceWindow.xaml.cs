/*
 * Code-behind for a window defined entirely in XAML; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class SelectChoiceWindow : Window
    {
        #region Constructors

        public SelectChoiceWindow()
        {
            InitializeComponent();
        }

        #endregion
    }
}
