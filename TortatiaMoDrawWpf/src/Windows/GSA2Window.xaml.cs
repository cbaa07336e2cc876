/*
 * Window whose constructor just loads the markup layout; there is no other logic.
 */
using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class GSA2Window : Window
    {
        public GSA2Window()
        {
            InitializeComponent();
        }
    }
}
