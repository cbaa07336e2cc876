/*
 * Pairs a system type and display title with a factory delegate that builds a new instance of that
 * system.
 */
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class SystemConverter
    {
        public delegate BaseSystem CreateSystemDelegate();

        public CreateSystemDelegate CreateSystem;
        public System.Type SystemType;
        public string Title;

        public SystemConverter(System.Type systemType, string title, CreateSystemDelegate createSystem)
        {
            SystemType = systemType;
            Title = title;
            CreateSystem = createSystem;
        }
    }
}
