using System.Windows;
using Tortatia.MoDraw.Wpf.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for MoMoneyWindow.xaml
    /// </summary>
    public partial class MoMoneyWindow : Window
    {
        /// <summary>
        /// Constructs the window.
        /// </summary>
        public MoMoneyWindow()
        {
            // Loads the layout declared in MoMoneyWindow.xaml, including any controls it uses from
            // the Controls namespace.
            InitializeComponent();
        }
    }
}
