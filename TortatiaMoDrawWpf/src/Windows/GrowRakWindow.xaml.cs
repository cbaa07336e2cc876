/*
 * Plain window whose constructor only initializes the XAML-defined component tree.
 */
using System.Windows;

// ReSharper disable once CheckNamespace

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class GrowRakWindow : Window
    {
        public GrowRakWindow()
        {
            InitializeComponent();
        }
    }
}
