using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for ColumnLayoutWindow.xaml
	/// </summary>
	public partial class ColumnLayoutWindow : Window
	{
		/// <summary>
		/// Its data context is the ColumnLayoutViewModel assigned by WpfService.
		/// </summary>
		public ColumnLayoutWindow()
		{
			InitializeComponent();
		}
	}
}
