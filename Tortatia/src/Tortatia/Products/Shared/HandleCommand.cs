/*
 * Returns the handle option held by a GenericSystem; for any other system it returns a new default
 * option that the system does not keep.
 */
using Utils.AddIns;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    public class HandleCommand
    {
        public static CustomOption<HandleOption> GetFrom(BaseSystem system)
        {
            if (system is GenericSystem)
            {
                return (system as GenericSystem).HandleOption;
            }

            return new CustomOption<HandleOption>();
        }
    }
}
