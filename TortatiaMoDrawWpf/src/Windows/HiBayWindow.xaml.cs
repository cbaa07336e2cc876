using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for HiBayWindow.xaml
    /// </summary>
    public partial class HiBayWindow : Window
    {
        public HiBayWindow()
        {
            // Loads the layout declared in HiBayWindow.xaml; no further setup in code.
            InitializeComponent();
        }
    }
}
