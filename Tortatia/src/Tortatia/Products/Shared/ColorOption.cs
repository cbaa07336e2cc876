/*
 * Four color settings as strings; Carriage, Panel and System default to "FOLLOW", while Electrical
 * has its own default.
 */
using Utils.AddIns;

namespace Tortatia.Products.Shared
{
    public class ColorOption : BaseObject
    {
        public string Carriage = "FOLLOW";

        public string Electrical = "204.002";

        public string Panel = "FOLLOW";

        public string System = "FOLLOW";
    }
}
