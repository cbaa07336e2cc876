/*
 * Registers the Konstant shelving type under its Id. Nominal widths are turned into choices whose
 * titles show both the nominal and the actual size.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation;
using MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Choice = Foundation.Choice;

namespace Tortatia.Products.HD16MA
{
	public class KonstantShelving : AbstractShelving
	{
		public const string Id = "Konstant";
		public const string Title = "Konstant";

		public override string GetName()
		{
			return Id;
		}

		public static void Initialize()
		{
			RegisterShelving(Id, new KonstantShelving());
		}

		public static List<IChoice> CreateWidthDimensions(IList<float> values)
		{
			return values.Select(CreateWidthDimension).Cast<IChoice>().ToList();
		}

		static Choice CreateWidthDimension(float value)
		{
			var unitSystem = UnitSystem.Current.MeasureSystem;
			var nominalSize = unitSystem.Format(value);
			// Actual width is nominal plus 3.5, so 48 gives 51.5. The choice's value stays the
			// nominal width.
			var actualSize = unitSystem.Format(value + 3.5f);
			var title = $"{nominalSize} Nominal, {actualSize} Actual";
			return new Choice(value, title);
		}
	}
}
