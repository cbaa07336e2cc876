/*
 * Fills a library with materials, named choices and several product sets by calling each factory
 * in turn, then sets the library's environment texture from a bundled resource.
 */
using Tortatia.MoDesigner;

namespace Tortatia.Products
{
    public static class LibraryFactory
    {
        public static void AppendToLibrary(Library library)
        {
            MaterialFactory.AppendToLibrary(library);
            NamedChoicesFactory.AppendToLibrary(library);
            StandardProductsFactory.AppendToLibrary(library);
            WheelBaseProductFactory.AppendToLibrary(library);
            NewWheelBaseProductFactory.AppendToLibrary(library);
            InitializeEnvironment(library);
        }

        private static void InitializeEnvironment(Library library)
        {
            // Only the texture content is assigned here, so the library's EnvironmentTexture
            // object must already exist.
            library.EnvironmentTexture.Content = Resource.EnvironmentTexture;
        }
    }
}
