/*
 * Window code-behind with no logic of its own; construction only loads the XAML content.
 */
using System.Windows;

// ReSharper disable once CheckNamespace

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class GrowNRoll16Window : Window
    {
        public GrowNRoll16Window()
        {
            InitializeComponent();
        }
    }
}
