/*
 * Defines the v3 4D wide-span shelving on top of the agriculture 4D system. It registers the
 * system and three shelf types, but offers only the channel-beam shelf. It also fixes the height
 * and width lists and builds the top shelf from the section.
 */
using System.Collections.Generic;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.WideSpan4Dv3
{
	public class WideSpan4Dv3Shelving : Agriculture4DShelving
	{
		public const string Name = "4DWideSpan3";
		public const string Title = "4D WIDE SPAN";

		public override string GetName()
		{
			return Name;
		}

		public override string Description()
		{
			return Title;
		}

		public static void Initialize()
		{
			RegisterShelving(Name, new WideSpan4Dv3Shelving());

			AbstractShelf.Register(ChannelBeamShelf.Id, typeof(ChannelBeamShelf));
			AbstractShelf.Register(Shelf500.Id, typeof(Shelf500));
			AbstractShelf.Register(Shelf1000.Id, typeof(Shelf1000));
		}

		public override IEnumerable<Shelf> GetAvailableShelfs()
		{
			yield return Shelf.NewShelf(ChannelBeamShelf.Id);
		}

		public override GenericCollection<float> GetAvailableHeights()
		{
			var heights = new GenericCollection<float>();

			heights.Add(24);
			heights.Add(36);
			heights.Add(48);
			heights.Add(60);
			heights.Add(72);
			heights.Add(84);
			heights.Add(96);
			heights.Add(108);
			heights.Add(120);

			return heights;
		}

		public override GenericCollection<float> GetAvailableWidths()
		{
			var widths = new GenericCollection<float>();

			widths.Add(50.25f);
			widths.Add(98.25f);

			return widths;
		}

		public override Shelf GetTopShelf(Section section)
		{
			// The true argument is passed on to Shelf.NewShelf along with the channel-beam id.
			var shelfTop = Shelf.NewShelf(ChannelBeamShelf.Id, true);

			if (section == null)
			{
				// With no section, the shelf comes back without position or configuration.
				return shelfTop;
			}

			// The top shelf is set 6 below the shelving height. It is configured from the section
			// before the system default options are applied.
			shelfTop.Position = section.ShelvingHeight.Value - 6;
			shelfTop.Configure(section);
			shelfTop.SetSystemDefaultOptions();
			return shelfTop;
		}
	}
}
