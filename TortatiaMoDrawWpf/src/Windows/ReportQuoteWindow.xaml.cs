using System.Windows;

namespace Tortatia.MoDraw.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for ReportQuoteWindow.xaml
	/// </summary>
	public partial class ReportQuoteWindow : Window
	{
		
		public ReportQuoteWindow()
		{
			// Loads the layout declared in ReportQuoteWindow.xaml; no further setup in code.
			InitializeComponent();
		}
	}
}
