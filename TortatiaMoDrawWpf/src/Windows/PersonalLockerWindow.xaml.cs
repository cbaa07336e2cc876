using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    public partial class PersonalLockerWindow : Window
    {
        /// <summary>
        /// Window whose constructor only loads the XAML-declared content.
        /// </summary>
        public PersonalLockerWindow()
        {
            InitializeComponent();
        }
    }
}
