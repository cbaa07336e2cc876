/*
 * Window with no code-behind behavior beyond loading the content declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class LockedProjectsWindow : Window
    {
        public LockedProjectsWindow()
        {
            InitializeComponent();
        }
    }
}
