/*
 * Turns a product entry into an actual product code. Text containing '*' is treated as a search:
 * matching materials are listed in a selector window, the chosen material opens in a configurator
 * window, and the server then creates the product. Cancelling either window, or selecting nothing,
 * gives null. Text without '*' is returned unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Foundation.Windows;

using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using Tortatia.Products;

namespace Tortatia.MoDraw.Main
{
    public class MaterialServices
    {
        /// <summary>
        /// Example: "ABC*" starts the search dialogs, while "ABC" comes back as "ABC".
        /// </summary>
        public static string GetActualProduct(string product)
        {
            return IsSearchedExpression(product) ? FindActualProduct(product) : product;
        }

        /// <summary>
        /// A null material, for example when nothing was selected, returns null without opening the
        /// configurator.
        /// </summary>
        private static string CreateActualProduct(AbstractMaterial material)
        {
            if (material == null)
            {
                return null;
            }

            var model = new MaterialConfiguratorViewModel();
            model.Initialize(material);

            // A false result from OpenWindow is treated as the user cancelling, so no product is
            // created.
            if (!UIService.OpenWindow(model))
            {
                return null;
            }

            return MoClientProxy.Instance.CreateProduct(material);
        }

        private static string FindActualProduct(string searchExpression)
        {
            var model = new MaterialSelectorViewModel();
            model.Initialize(MoClientProxy.Instance.FindMaterials(searchExpression));

            if (!UIService.OpenWindow(model))
            {
                return null;
            }

            return CreateActualProduct(model.SelectedProduct());
        }

        private static bool IsSearchedExpression(string product)
        {
            return product.Contains("*");
        }
    }
}
