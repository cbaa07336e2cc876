/*
 * Colors each quote grid row as it loads. Rows alternate between white and light gray, and a row
 * whose QuoteLine reports an error is drawn white on red instead.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Tortatia.MoMoney2;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for QuoteWindow.xaml
    /// </summary>
    public partial class QuoteWindow : Window
    {
        private SolidColorBrush LightGray { get; }

        public QuoteWindow()
        {
            LightGray = new SolidColorBrush(Color.FromRgb(238, 238, 238));
            InitializeComponent();

        }

        private void Row_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Foreground = Brushes.Black;
            
            // Index 0 gets white, index 1 light gray, index 2 white again.
            e.Row.Background = e.Row.GetIndex() % 2 == 0 ? Brushes.White : LightGray;

            // Rows whose item is not a QuoteLine keep the striped colors.
            if (!(e.Row.Item is QuoteLine quoteLine)) return;
            if (quoteLine.HasError)
            {
                e.Row.Foreground = Brushes.White;
                e.Row.Background = Brushes.Red;
            }
        }
    }
}
