/*
 * Holds one string constant, Plywood, whose value is its own name.
 */
namespace Tortatia
{
	public class Views
	{
		public const string Plywood = "Plywood";
	}
}
