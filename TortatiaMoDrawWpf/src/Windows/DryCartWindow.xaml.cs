using Tortatia.Products.DryCart;
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for DryCartWindow.xaml
	/// </summary>
	public partial class DryCartWindow : Window
	{
		/// <summary>
		/// Shown through WpfService, which binds the DryCartViewModel as its data context.
		/// </summary>
		public DryCartWindow()
		{
			InitializeComponent();
		}

	}
}
