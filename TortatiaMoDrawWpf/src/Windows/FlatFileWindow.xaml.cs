using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for FlatFileWindow.xaml
    /// </summary>
    public partial class FlatFileWindow : Window
    {
        public FlatFileWindow()
        {
            // Loads the layout declared in FlatFileWindow.xaml; this window adds no behaviour of
            // its own in code.
            InitializeComponent();
        }
    }
}
