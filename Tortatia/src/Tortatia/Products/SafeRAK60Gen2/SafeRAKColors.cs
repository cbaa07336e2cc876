/*
 * Holds three named color values as string constants for SafeRAK parts.
 */
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2 {
	public class SafeRakColors {
		public const string HighDensityGrey = "";
		public const string ResistantGrey = "";
		public const string SecurityYellow = "";
	}
}
