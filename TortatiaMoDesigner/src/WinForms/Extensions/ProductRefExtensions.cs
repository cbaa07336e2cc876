using Tortatia.MoDesigner.Products;

namespace Tortatia.MoDesigner.WinForms.Extensions
{
    public static class ProductRefExtensions
    {
        /// <summary>
        /// The editor comes back empty; call Initialize before showing its Control.
        /// </summary>
        public static ProductEditor CreateControl(this ProductRef productRef)
        {
            return new ProductEditor(productRef);
        }
    }
}
