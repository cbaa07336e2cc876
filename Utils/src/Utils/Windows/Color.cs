/*
 * RGBA color stored as ints. GetWinFormsColor reorders the channels to alpha first, and FromArgb
 * throws for any channel outside 0 to 255.
 */
namespace Utils.Windows {
	public class Color {
		public int A;
		public int B;
		public int G;
		public int R;

		public Color (int r, int g, int b, int a) {
			R = r;
			G = g;
			B = b;
			A = a;
		}

		public System.Drawing.Color GetWinFormsColor () {
			return System.Drawing.Color.FromArgb (A, R, G, B);
		}
	}
}
