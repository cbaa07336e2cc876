/*
 * Registers UpFrontShelf under its UPFRONT code through Initialize.
 */
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.UpFront
{
    public class UpFrontShelving
    {
        public UpFrontShelving()
        {
            
        }

        public static void Initialize()
        {
            AbstractShelf.Register(UpFrontShelf.CODE, typeof(UpFrontShelf));
        }
    }
}
