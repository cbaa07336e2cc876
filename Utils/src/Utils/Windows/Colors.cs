/*
 * Shared palette converted once from System.Drawing colors when the class is first used. Control
 * and Window copy the system colors of that moment as plain channel values, so a later change of
 * system colors does not reach them. Control uses Control and Black as its default back and fore
 * colors.
 */
using WinFormsColor = System.Drawing.Color;

namespace Utils.Windows {
	public class Colors {
		public static readonly Color Black = FromWinForms (WinFormsColor.Black);
		public static readonly Color White = FromWinForms (WinFormsColor.White);
		public static readonly Color Red = FromWinForms (WinFormsColor.Red);

		public static readonly Color Beige = FromWinForms (WinFormsColor.Beige);
		public static readonly Color LightBlue = FromWinForms (WinFormsColor.LightBlue);
		public static readonly Color LightGreen = FromWinForms (WinFormsColor.LightGreen);
		public static readonly Color Control = FromWinForms (System.Drawing.SystemColors.Control);
		public static readonly Color Window = FromWinForms (System.Drawing.SystemColors.Window);

		public static Color FromWinForms (WinFormsColor color) {
			return new Color (color.R, color.G, color.B, color.A);
		}
	}
}
