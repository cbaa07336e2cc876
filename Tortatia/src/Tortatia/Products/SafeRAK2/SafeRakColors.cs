/*
 * Holds three named colour constants as compile-time strings.
 */
namespace Tortatia.Products.SafeRAK2
{
    public class SafeRakColors
    {
        public const string HighDensityGrey = "";
        public const string ResistantGrey = "";
        public const string SecurityYellow = "";
    }
}
