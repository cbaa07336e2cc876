/*
 * Window code-behind with no behavior of its own; its constructor only initializes the components
 * defined in the XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for MaterialSelectorWindow.xaml
    /// </summary>
    public partial class MaterialSelectorWindow : Window
    {
        public MaterialSelectorWindow()
        {
            InitializeComponent();
        }
    }
}
