/*
 * Shelf option with a single shared instance; the private constructor prevents any others.
 */
namespace Tortatia.Products.Shared
{
	public class LabelHolderShelfOption : ShelfOption
	{
		public static readonly LabelHolderShelfOption Instance = new LabelHolderShelfOption();

		private LabelHolderShelfOption()
		{
		}
	}

}
