using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for FindQuoteLineWindow.xaml
    /// </summary>
    public partial class FindQuoteLineWindow : Window
    {
        public FindQuoteLineWindow()
        {
            // Loads the layout, named elements and handlers declared in FindQuoteLineWindow.xaml;
            // nothing else is set up here.
            InitializeComponent();
        }
    }
}
