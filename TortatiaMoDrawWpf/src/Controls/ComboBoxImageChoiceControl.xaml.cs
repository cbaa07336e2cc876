/*
 * Code-behind for ComboBoxChoiceControl, whose content is defined in XAML; the constructor only
 * loads it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Controls
{
    public partial class ComboBoxChoiceControl : UserControl
    {
        #region Constructors

        public ComboBoxChoiceControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
