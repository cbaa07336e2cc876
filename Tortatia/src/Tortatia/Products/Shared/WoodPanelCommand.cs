/*
 * Only GenericSystem holds a wood panel option. For any other system, GetFrom returns a fresh
 * default option that is stored nowhere, and SetTo does nothing.
 */
namespace Tortatia.Products.Shared
{
    public class WoodPanelCommand
    {
        public static WoodPanelOption GetFrom(BaseSystem system)
        {
            if (system is GenericSystem)
            {
                return (system as GenericSystem).WoodPanelOption;
            }
            return new WoodPanelOption();
        }
        public static void SetTo(BaseSystem system, WoodPanelOption wood)
        {
            if (system is GenericSystem)
            {
                (system as GenericSystem).WoodPanelOption = wood;
            }
        }
    }
}
