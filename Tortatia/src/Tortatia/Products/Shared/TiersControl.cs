/*
 * Builds combo boxes for picking a tier count. The options come from the system's available tiers,
 * each keyed by its number and labeled "No shelves", "1 Tier" or "n Tiers".
 */
using System.Collections.Generic;
using Tortatia.MoClient;
namespace Tortatia.Products.Shared
{
    public class TiersControl
    {
        /// <summary>
        /// Replaces whatever the property held with the system's tiers before building the box. The
        /// overload without a system uses the property's current entries.
        /// </summary>
        public static Utils.Windows.Control Create(CoreSystem system, Utils.Data.Property<int> value)
        {
            value.Clear();
            value.Add(GetTiers(system));
            return Utils.Windows.Factory.Current.CreateComboBox(value, false);
        }
        public static Utils.Windows.Control Create(Utils.Data.Property<int> value)
        {
            return Utils.Windows.Factory.Current.CreateComboBox(value, false);
        }
        public static Utils.Windows.CustomLabeledControl CreateLabeled(CoreSystem system, Utils.Data.Property<int> value)
        {
            return Utils.Windows.LabeledControlFactory.CreateLabeledControl("Tiers", Create(system, value));
        }
        /// <summary>
        /// Dictionary.Add throws if AvailableTiers repeats a number. For example, tiers 0, 1 and 4
        /// give "No shelves", "1 Tier" and "4 Tiers" before localization.
        /// </summary>
        public static Dictionary<int, string> GetTiers(CoreSystem system)
        {
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            foreach (int availableTier in system.GetChoices().AvailableTiers)
            {
                dictionary.Add(availableTier, Format(availableTier));
            }
            return dictionary;
        }
        private static string Format(int value)
        {
            switch (value)
            {
                case 0:
                    return Foundation.Globalization.GetText("No shelves");
                case 1:
                    return Foundation.Globalization.GetText("1 Tier");
                default:
                    return string.Format(Foundation.Globalization.GetText("{0} Tiers"), value);
            }
        }
    }
}
