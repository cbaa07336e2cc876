using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for ProjectListWindow.xaml
    /// </summary>
    public partial class ProjectListWindow : Window
    {
        public ProjectListWindow()
        {
            // Loads the layout declared in ProjectListWindow.xaml; all behaviour comes from the
            // markup.
            InitializeComponent();
        }
    }
}
