/*
 * Describes the Hybria four-post shelving family: the heights it allows, the two shelf kinds it
 * offers, and the registration that makes the family and those shelves known by name.
 */
using Tortatia.Products.Shared;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.MoSystems.Hybria
{
	public class HybriaShelving : MoSystems.SmartShelf.SmartShelfShelving
	{
		public const string NAME = "Hybria";

		public override string Description()
		{
			return "Hybria- 4-Post";
		}

		public override GenericCollection<float> GetAvailableHeights()
		{
			GenericCollection<float> result = new GenericCollection<float>();
			float maxHeight = 140;
			float extraHeight = 31;
			// Whole-number steps from 31 to 140 inclusive, giving 110 heights.
			for (float height = extraHeight; height <= maxHeight; height += 1)
			{
				result.Add(height);
			}
			return result;
		}

		/// <summary>
		/// This is a lazy iterator, so each enumeration creates new shelf objects.
		/// </summary>
		public override IEnumerable<Tortatia.Products.Shared.Shelf> GetAvailableShelfs()
		{
			yield return Tortatia.Products.Shared.Shelf.NewShelf(HybShelf260_605.Id);
			yield return Tortatia.Products.Shared.Shelf.NewShelf(HybShelf260_673.Id);
		}

		public override string GetImageLink()
		{
			return "Tortatia/Resources/Shelving/Hybria.png";
		}

		public override string GetName()
		{
			return NAME;
		}

		/// <summary>
		/// Registers the shelves under the same Id constants that GetAvailableShelfs passes to
		/// Shelf.NewShelf.
		/// </summary>
		public static void Initialize()
		{
			RegisterShelving(NAME, new HybriaShelving());
			AbstractShelf.Register(HybShelf260_605.Id, typeof(HybShelf260_605));
			AbstractShelf.Register(HybShelf260_673.Id, typeof(HybShelf260_673));
		}
	}
}
