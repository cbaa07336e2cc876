using Tortatia.Products.BulkNRoll;
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for BulkNRollWindow.xaml
	/// </summary>
	public partial class BulkNRollWindow : Window
	{
		/// <summary>
		/// Shown through WpfService, which sets the view model as the data context.
		/// </summary>
		public BulkNRollWindow()
		{
			InitializeComponent();
		}

	}
}
