/*
 * Builds an image chooser for picking a shelving type. Each shelving name the system offers
 * becomes a choice keyed by that name, showing the image and description of a shelving created
 * from it.
 */
using System.Collections.Generic;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class ShelvingControl
    {
        public static Utils.Windows.Control Create(CoreSystem system, Property<string> value)
        {
            value.SetChoices(GetShelvings(system));
            return LabeledControlFactory.CreateImageChooser<string>(value);
        }

        private static Dictionary<string, PropertyChoice> GetShelvings(CoreSystem system)
        {
            var ret = new Dictionary<string, PropertyChoice>();
            // The system must be a GenericSystem; any other CoreSystem makes this cast yield null
            // and the next line throw.
            var genericSystem = system as GenericSystem;
            var availableShelvings = genericSystem.AvailableShelvings(genericSystem);
            foreach (var shelving in availableShelvings)
            {
                var sh = AbstractShelving.CreateShelving(null, shelving);
                // Dictionary.Add throws if the same shelving name is listed twice.
                ret.Add(shelving, new PropertyChoice(sh.GetImageLink(), sh.Description()));
            }
            return ret;
        }
    }
}
