using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for GroupShelfWindow.xaml
    /// </summary>
    public partial class GroupShelfWindow : Window
    {
        public GroupShelfWindow()
        {
            // Loads the layout declared in GroupShelfWindow.xaml; no further setup happens in
            // code.
            InitializeComponent();
        }
    }
}
