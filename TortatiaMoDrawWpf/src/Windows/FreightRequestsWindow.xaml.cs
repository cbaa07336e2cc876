/*
 * Window code-behind that only builds its XAML-defined content.
 */
using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class FreightRequestsWindow : Window
    {
        public FreightRequestsWindow()
        {
            InitializeComponent();
        }
    }
}
