/*
 * Hex RGB colour codes for SafeRAK parts, kept as compile-time string constants.
 */
namespace Tortatia.SafeRAK
{
    public class SafeRakColors
	{
		public const string HighDensityGrey = "#4f5053";
		public const string ResistantGrey = "#b0b0b2";
		public const string SecurityYellow = "#facc17";
    }
}
