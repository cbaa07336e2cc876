/*
 * Window code-behind that holds no logic; the constructor only loads the components declared in
 * the matching XAML.
 */
using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for MaterialConfiguratorWindow.xaml
    /// </summary>
    public partial class MaterialConfiguratorWindow : Window
    {
        public MaterialConfiguratorWindow()
        {
            InitializeComponent();
        }
    }
}
