/*
 * Code-behind that only loads this control's XAML markup.
 */
namespace Tortatia.MoDraw.Wpf.Controls
{
	using System.Windows.Controls;

	public partial class GreenWalkControl : UserControl
	{
		public GreenWalkControl()
		{
			InitializeComponent();
		}
	}
}
