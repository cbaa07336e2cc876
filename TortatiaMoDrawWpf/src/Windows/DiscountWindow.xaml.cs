/*
 * Code-behind for the discount window; the constructor only loads the XAML and holds no other
 * logic.
 */
using Tortatia.MoMoney;
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for DiscountWindow.xaml
    /// </summary>
    public partial class DiscountWindow : Window
    {
        public DiscountWindow()
        {
            InitializeComponent();
        }
    }
}
