/*
 * Exposes a row's Width field as a property offering whole values from 0 to 80, each formatted in
 * the current unit system.
 */
using Utils.Data;
using Foundation;

namespace Tortatia.Products.Shared
{
    public class RowProperty
    {
        public Property<float> AisleWidth;

        public RowProperty(Row row)
        {
            AisleWidth = FieldProperty<float>.Create(row, "Width");
            for (var i = 0f; i <= 80f; i += 1f)
                AisleWidth.Add(i, UnitSystem.Current.MeasureSystem.Format(i));
        }
    }
}
