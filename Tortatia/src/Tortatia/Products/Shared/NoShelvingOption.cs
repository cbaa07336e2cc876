/*
 * Option data for a carriage without shelving; HasColumn is true only when the option exists and
 * FrontType is "COLUMN".
 */
namespace Tortatia.Products.Shared
{
    public class NoShelvingOption : SystemOption
    {
        public string FrontType;

        public bool ShowExistingShelving = true;

        public bool HasColumn()
        {
            return Exists && FrontType == "COLUMN";
        }

        public bool HasNoShelving()
        {
            return Exists;
        }
    }
}
