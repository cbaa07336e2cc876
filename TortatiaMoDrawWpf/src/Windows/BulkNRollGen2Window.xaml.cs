/*
 * Code-behind whose constructor only loads the window's XAML; the view model arrives later as its
 * DataContext.
 */
using Tortatia.Products.BulkNRollGen2;
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for BulkNRollGen2Window.xaml
	/// </summary>
	public partial class BulkNRollGen2Window : Window
	{
		public BulkNRollGen2Window()
		{
			InitializeComponent();
		}
	}
}
