/*
 * Lists the shelving names a SmartGlide system may use. The system argument is ignored, and each
 * call returns a new two-item collection. The names match the "CabinetStyle" test in
 * SmartGlideSystemProperty.Update.
 */
using Tortatia.MoSystems.SmartShelf;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideSystemCommand
    {
        public static GenericCollection<string> GetAvailableShelvings(BaseSystem system)
        {
            var shelving = new GenericCollection<string>();
            shelving.Add("CabinetStyle");
            shelving.Add("SmartShelf");
            return shelving;
        }
    }
}
