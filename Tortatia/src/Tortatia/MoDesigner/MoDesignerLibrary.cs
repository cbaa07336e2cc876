/*
 * Static facade over the product library and serializer. It registers factory products, creates
 * products and looks up materials by name, and converts ProductRef instances to and from string
 * data.
 */
using Foundation;
using Tortatia.Products;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;
using Tortatia.MoDesigner.Serializer;


namespace Tortatia.MoDesigner
{
    public static class MoDesignerLibrary
    {
        #region Public methods

        /// <summary>
        /// Appends the factory's entries to Library.Current, which GetMaterial reads from.
        /// </summary>
        public static void Initialize()
        {
            LibraryFactory.AppendToLibrary(Library.Current);
        }

        public static ProductRef CreateProduct(string productName)
        {
            return Library.CreateProduct(productName);
        }

        public static MaterialDef GetMaterial(string name)
        {
            return Library.Current.GetMaterial(name);
        }

        /// <summary>
        /// Inverse of Save. MoDesignerSystem keeps this string in its Data field.
        /// </summary>
        public static ProductRef LoadProductRef(string data)
        {
            return Serializer.Serializer.Load<ProductRef>(data);
        }

        public static string Save(ProductRef productRef)
        {
            return Serializer.Serializer.Save(productRef);
        }

        #endregion
    }
}
