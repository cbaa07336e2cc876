using System.Windows;
using Tortatia.MoDraw.Wpf.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for HybriaCurveWindow.xaml
    /// </summary>
    public partial class HybriaCurveWindow : Window
    {
        /// <summary>
        /// Constructs the window.
        /// </summary>
        public HybriaCurveWindow()
        {
            // Loads the layout declared in HybriaCurveWindow.xaml, including any controls it uses
            // from the Controls namespace.
            InitializeComponent();
        }
    }
}
