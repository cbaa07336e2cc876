/*
 * Exposes a kick strip option's fields as bindable properties. Heights are limited to 1.5 and 3,
 * formatted in the current measure system, and colours come from the colour chart.
 */
using Foundation;
using static Foundation.UnitSystem;

using Utils.Data;

namespace Tortatia.Products.Shared
{
	public class KickStripOptionProperty
	{
		public Property<string> ColorProperty;
		public Property<bool> ExistsProperty;
		public Property<float> HeightProperty;

		public KickStripOptionProperty(KickStripOption kickStripOption)
		{
			// Field names are given as strings and must match the fields of KickStripOption.
			ExistsProperty = FieldProperty<bool>.Create(kickStripOption, "Exists");

			HeightProperty = FieldProperty<float>.Create(kickStripOption, "Height");

			HeightProperty.Add(1.5f, Measure.Format(1.5f));
			HeightProperty.Add(3, Measure.Format(3f));

			ColorProperty = FieldProperty<string>.Create(kickStripOption, "Color");
			ColorProperty.SetChoices(MoMoney.ColorChart.ColorChoices);
		}
	}
}
