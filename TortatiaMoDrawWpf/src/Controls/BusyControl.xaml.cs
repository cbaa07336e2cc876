/*
 * Code-behind whose only job is loading this control's XAML-defined content in its constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Controls
{
    public partial class BusyControl : UserControl
    {
        #region Constructors

        public BusyControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
