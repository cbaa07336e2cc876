using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for GreenRakWindow.xaml
    /// </summary>
    public partial class GreenRakWindow : Window
    {
        /// <summary>
        /// Constructs the window.
        /// </summary>
        public GreenRakWindow()
        {
            // Loads the layout declared in GreenRakWindow.xaml; the window carries no code-behind
            // logic beyond this.
            InitializeComponent();
        }
    }
}
