/*
 * Code-behind that only loads this control's XAML markup.
 */
namespace Tortatia.MoDraw.Wpf.Controls
{
	using System.Windows.Controls;

	public partial class ShelfCountChoiceOptionControl : UserControl
	{
		public ShelfCountChoiceOptionControl()
		{
			InitializeComponent();
		}
	}
}
