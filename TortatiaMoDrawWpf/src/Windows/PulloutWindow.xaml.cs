/*
 * Plain window code-behind; construction only initializes the XAML-defined components.
 */
using System.Windows;

// ReSharper disable once CheckNamespace

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class PulloutWindow : Window
    {
        public PulloutWindow()
        {
            InitializeComponent();
        }
    }
}
