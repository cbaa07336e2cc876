/*
 * Loads the window from XAML and clears its system-menu style bit, which removes the title-bar
 * system menu and close button.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Tortatia.MoDraw.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for ConfirmReplaceWindow.xaml
	/// </summary>
	public partial class ConfirmReplaceWindow : Window
	{
		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		private const int GWL_STYLE = -16;
		private const int WS_SYSMENU = 0x00080000;

		public ConfirmReplaceWindow()
		{
			InitializeComponent();
		}

		protected override void OnSourceInitialized(System.EventArgs e)
		{
			base.OnSourceInitialized(e);

			// The HWND exists only once the source is initialized, so the style is changed here;
			// clearing just WS_SYSMENU keeps every other style flag.
			var hwnd = new WindowInteropHelper(this).Handle;
			var value = GetWindowLong(hwnd, GWL_STYLE);
			SetWindowLong(hwnd, GWL_STYLE, value & ~WS_SYSMENU);
		}
	}
}
