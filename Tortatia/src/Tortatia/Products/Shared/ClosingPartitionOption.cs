/*
 * Holds whether a closing partition exists and which kind (ALL, BOTH or REAR) it is.
 */
using Utils.AddIns;

namespace Tortatia.Products.Shared
{
    public class ClosingPartitionOption : BaseObject
    {
        public enum ClosingPartitionEnum
        {
            ALL, BOTH, REAR
        }

        public bool Exists;
        public ClosingPartitionEnum Kind;
    }
}
